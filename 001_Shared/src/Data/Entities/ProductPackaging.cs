/*
 * Packaging with GTIN and lines; its validator needs a name and positive quantity.
 */
namespace Shared.Data.Entities;

public class ProductPackaging : BaseEntity
{
    public string? Name { get; set; }
    public decimal Quantity { get; set; }
    public string? Gtin { get; set; }
    public ICollection<ProductPackagingLine>? ProductPackagingLines { get; set; }
}
