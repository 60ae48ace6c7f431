/*
 * Links a product to a supplier; its validator requires Supplier.
 */
namespace Shared.Data.Entities;

public class ProductSupplier : BaseEntity
{
    public Supplier? Supplier { get; set; }
}
