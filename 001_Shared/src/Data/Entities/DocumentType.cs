/*
 * Document type with a code; AffectsStock makes packaging material allocations require a location.
 */
namespace Shared.Data.Entities;

public class DocumentType : BaseEntity
{
    public string Code { get; set; } = string.Empty;
    public bool AffectsStock { get; set; }
}
