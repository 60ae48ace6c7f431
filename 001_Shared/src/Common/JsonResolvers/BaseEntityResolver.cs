/*
 * Adds polymorphic metadata for BaseEntity to System.Text.Json, so a value declared as BaseEntity
 * is written with an "@type" property holding its concrete type's full name and read back as that
 * type. GetTypeInfo takes the default metadata and, for BaseEntity only, registers every concrete
 * derived class found by scanning the loaded assemblies.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Shared.Data.Entities;

namespace Shared.Common.JsonResolvers;

public sealed partial class BaseEntityResolver : DefaultJsonTypeInfoResolver
{
    public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
    {
        var info = base.GetTypeInfo(type, options);

        if (type == typeof(BaseEntity))
        {
            // ??= keeps options that are already set; with FailSerialization, serializing an
            // instance whose runtime type is not registered throws.
            info.PolymorphismOptions ??= new JsonPolymorphismOptions
            {
                TypeDiscriminatorPropertyName = "@type",
                UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FailSerialization
            };

            foreach (var derived in GetConcreteDerivedTypes(typeof(BaseEntity)))
            {
                info.PolymorphismOptions.DerivedTypes.Add(
                    new JsonDerivedType(derived, derived.FullName!)
                );
            }
        }

        return info;
    }

    private static IEnumerable<Type> GetConcreteDerivedTypes(Type baseType)
    {
        // Sorting by full name keeps the registered list in a stable order.
        return AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(SafeGetTypes)
            .Where(t => t != null && t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && baseType.IsAssignableFrom(t))
            .OrderBy(t => t.FullName);
    }

    private static IEnumerable<Type> SafeGetTypes(Assembly a)
    {
        // When some types fail to load, the exception's Types array holds null for them, and the
        // null check in GetConcreteDerivedTypes filters those out.
        try { return a.GetTypes(); }
        catch (ReflectionTypeLoadException e) { return e.Types!; }
    }

}
