/*
 * Numbered batch with confirmation flags and supply batches; ProductionBatchValidator rejects a
 * Number of zero or below.
 */
namespace Shared.Data.Entities;

public class ProductionBatch : BaseEntity
{
    public int Number { get; set; }
    public bool AwaitingConfirmation { get; set; }
    public bool FinishedProductsConfirmed { get; set; }
    public bool ByproductsConfirmed { get; set; }
    public ICollection<ProductionRunSupplyBatch>? ProductionRunSupplyBatches { get; set; }
}
