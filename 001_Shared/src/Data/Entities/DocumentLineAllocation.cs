/*
 * Allocation entity: a decimal quantity with its location, lot and egg producer code.
 */
namespace Shared.Data.Entities;

public class DocumentLineAllocation : BaseEntity
{
    public decimal Quantity { get; set; }
    public Location? Location { get; set; }
    public Lot? Lot { get; set; }
    public string? EggProducerCode { get; set; }
}
