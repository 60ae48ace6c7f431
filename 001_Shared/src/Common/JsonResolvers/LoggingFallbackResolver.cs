/*
 * Wraps another JSON type-info resolver and returns each lookup result unchanged, printing a
 * console line tagged with the given name when the inner resolver has no metadata for a type.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Shared.Common.JsonResolvers;

public sealed partial class LoggingFallbackResolver : IJsonTypeInfoResolver
{
    private readonly IJsonTypeInfoResolver _inner;
    private readonly string _name;

    public LoggingFallbackResolver(IJsonTypeInfoResolver inner, string name)
    {
        _inner = inner;
        _name = name;
    }

    public JsonTypeInfo? GetTypeInfo(Type type, JsonSerializerOptions options)
    {
        var info = _inner.GetTypeInfo(type, options);

        // A null result is still returned, so logging never changes resolution.
        if (info == null)
        {
            Console.WriteLine($"[{_name}] No JSON type info for {type.FullName}");
        }

        return info;
    }
}
