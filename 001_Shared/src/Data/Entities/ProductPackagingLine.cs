/*
 * One product and its quantity within a product packaging.
 */
namespace Shared.Data.Entities;

public class ProductPackagingLine : BaseEntity
{
    public Product Product { get; set; } = null!;
    public decimal Quantity { get; set; }
}
