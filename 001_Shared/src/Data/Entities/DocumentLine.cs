/*
 * Document line of a DocumentLineType, with optional product, unit and packaging, a decimal
 * quantity and nullable allocations.
 */
using Shared.Data.Enums;

namespace Shared.Data.Entities;

public class DocumentLine : BaseEntity
{
    public DocumentLineType DocumentLineType { get; set; }
    public Product? Product { get; set; }
    public UOM? UOM { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    public decimal Quantity { get; set; }
    public ICollection<DocumentLineAllocation>? DocumentLineAllocations { get; set; }
}
