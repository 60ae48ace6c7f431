/*
 * Component product and quantity; BomLineValidator requires a product and a quantity above zero.
 */
namespace Shared.Data.Entities;

public class BOMLine : BaseEntity
{
    public Product Product { get; set; } = null!;
    public decimal ProductQuantity { get; set; }
}
