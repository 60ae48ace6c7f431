/*
 * Product of a production run: foreign key ids kept beside their navigation properties, planned,
 * reported and plain quantities, a best-before date, and lane and zone codes held as strings.
 */
namespace Shared.Data.Entities;

public class ProductionRunProduct : BaseEntity
{
    public int MobaId { get; set; }
    public DateTime? StartDate { get; set; }
    public Guid? ProductionOrderDocumentId { get; set; }
    public Guid? ProductId { get; set; }
    public Guid? BOMId { get; set; }
    public Guid? ProductPackagingId { get; set; }
    public decimal PlannedQuantity { get; set; }
    public decimal ReportedQuantity { get; set; }
    public decimal Quantity { get; set; }
    public DateTime? BestBeforeDate { get; set; }
    public string LanesStr { get; set; } = string.Empty;
    public string ZonesStr { get; set; } = string.Empty;
    public Guid? ProductionStateId { get; set; }
    public Document? ProductionOrderDocument { get; set; }
    public Product? Product { get; set; }
    public BOM? BOM { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    /// <summary>
    /// ProductionRunModel counts this row as active when the state's Code is "active"; a null state
    /// never matches.
    /// </summary>
    public ProductionState? ProductionState { get; set; }
    public ICollection<ProductionRunProductBatch>? ProductionRunProductBatches { get; set; }
}
