/*
 * Checks two System.Text.Json resolvers. BaseEntityResolver writes a "@type" discriminator first,
 * so a Lot read back as BaseEntity comes out as a Lot. LoggingFallbackResolver serves types from
 * its context; for any other type it writes a console line tagged with its label, and
 * serialization throws.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Shared.Common.JsonResolvers;
using Shared.Data.Entities;

namespace Shared.Tests;

public class JsonTests
{
    [Fact]
    public void BaseEntityRoundTrip()
    {
        var options = new JsonSerializerOptions { TypeInfoResolver = new BaseEntityResolver() };
        var json = JsonSerializer.Serialize<BaseEntity>(new Lot { Code = "L1" }, options);

        Assert.StartsWith("{\"@type\":\"Shared.Data.Entities.Lot\"", json);
        Assert.Equal("L1", Assert.IsType<Lot>(JsonSerializer.Deserialize<BaseEntity>(json, options)).Code);
    }

    [Fact]
    public void FallbackResolverLogsUnresolved()
    {
        var options = new JsonSerializerOptions { TypeInfoResolver = new LoggingFallbackResolver(LotContext.Default, "lots") };
        var (console, output) = (Console.Out, new StringWriter());
        // Console output is captured here and restored in finally, so later output goes back to
        // the real console.
        Console.SetOut(output);
        try
        {
            Assert.Contains("\"Code\":\"L1\"", JsonSerializer.Serialize(new Lot { Code = "L1" }, options));
            Assert.Throws<NotSupportedException>(() => JsonSerializer.Serialize(new Vehicle(), options));
        }
        finally
        {
            Console.SetOut(console);
        }
        // Types the context resolves are not logged.
        Assert.DoesNotContain(typeof(Lot).FullName!, output.ToString());
        Assert.Contains("[lots] No JSON type info for Shared.Data.Entities.Vehicle", output.ToString());
    }
}

[JsonSerializable(typeof(Lot))]
internal partial class LotContext : JsonSerializerContext;
