/*
 * Filter for inventory queries, narrowing them by an optional location id.
 */
namespace Shared.Data.Filters;

public class InventoryFilter
{
    public Guid? LocationId { get; set; }
}
