/*
 * Material of a pack spec, pointing at an optional product.
 */
namespace Shared.Data.Entities;

public class PackSpecMaterial : BaseEntity
{
    public Product? Product { get; set; }
}
