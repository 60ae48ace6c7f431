using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Shared.Common.JsonResolvers;

public sealed partial class LoggingFallbackResolver : IJsonTypeInfoResolver
{
    private readonly IJsonTypeInfoResolver _inner;
    private readonly string _name;
}
