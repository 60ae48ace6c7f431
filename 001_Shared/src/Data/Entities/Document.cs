/*
 * Document header: required type and status, optional customer and delivery address, and nullable
 * collections of lines, packaging material allocations and production batches.
 */
namespace Shared.Data.Entities;

public class Document : BaseEntity
{
    public DocumentType DocumentType { get; set; } = null!;
    public DocumentStatus DocumentStatus { get; set; } = null!;
    public Customer? Customer { get; set; }
    public CustomerAddress? DeliveryCustomerAddress { get; set; }
    public ICollection<DocumentLine>? DocumentLines { get; set; }
    public ICollection<PackagingMaterialAllocation>? PackagingMaterialAllocations { get; set; }
    public ICollection<DocumentProductionBatch>? DocumentProductionBatches { get; set; }
}
