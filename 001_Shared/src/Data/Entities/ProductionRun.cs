/*
 * Production run on a date at an egg grader, with packing center, origin and destination
 * locations, a status, and nullable collections of batches, products and supplies.
 */
namespace Shared.Data.Entities;

public class ProductionRun : BaseEntity
{
    public DateTime Date { get; set; }
    public EggGrader? EggGrader { get; set; }
    public Location? PackingCenterLocation { get; set; }
    public Location? OriginLocation { get; set; }
    public Location? DestinationLocation { get; set; }
    public ProductionRunStatus? ProductionRunStatus { get; set; }
    public ICollection<ProductionBatch>? ProductionBatches { get; set; }
    public ICollection<ProductionRunProduct>? ProductionRunProducts { get; set; }
    public ICollection<ProductionRunSupply>? ProductionRunSupplies { get; set; }
}
