/*
 * BOM entity: a name, an activity status, base and fresh-egg quantities, and its BOMLine lines,
 * which may be null.
 */
namespace Shared.Data.Entities;

public class BOM : BaseEntity
{
    public string? Name { get; set; }
    public ActivityStatus? ActivityStatus { get; set; }
    public decimal BaseQuantity { get; set; }
    public decimal FreshEggQuantity { get; set; }
    public ICollection<BOMLine>? Lines { get; set; }
}
