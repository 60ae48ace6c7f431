/*
 * Mapping entity whose only member of its own is a nullable product.
 */
namespace Shared.Data.Entities;

public class ProductHandlingUnitTypeMapping : BaseEntity
{
    public Product? Product { get; set; }
}
