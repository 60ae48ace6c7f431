/*
 * Supply batch entity holding its cracked and dirty quantities as decimals.
 */
namespace Shared.Data.Entities;

public class ProductionRunSupplyBatch : BaseEntity
{
    public decimal CrackedQuantity { get; set; }
    public decimal DirtyQuantity { get; set; }
}
