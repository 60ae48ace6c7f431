/*
 * Production state entity with a nullable code and an integer sort order.
 */
namespace Shared.Data.Entities;

public class ProductionState : BaseEntity
{
    public string? Code { get; set; }
    public int SortOrder { get; set; }
}
