/*
 * Product, quantity and location of packaging material, checked by its validator.
 */
namespace Shared.Data.Entities;

public class PackagingMaterialAllocation : BaseEntity
{
    public Product? Product { get; set; }
    public decimal Quantity { get; set; }
    public Location? Location { get; set; }
}
