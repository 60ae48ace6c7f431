using Shared.Data.Entities;

namespace Shared.Data.Models;

/// <summary>
/// Stock of a product (or finished good) and lot at a location.
/// </summary>
public class StockLevel
{
    public Guid? LocationId { get; set; }
    public Product? Product { get; set; }
    public Product? FinishedGood { get; set; }
    public Lot? Lot { get; set; }
    public decimal Stock { get; set; }
    public decimal Available { get; set; }
}
