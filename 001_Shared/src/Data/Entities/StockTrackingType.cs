/*
 * Stock tracking type, with a Code that defaults to empty.
 */
namespace Shared.Data.Entities;

public class StockTrackingType : BaseEntity
{
    public string Code { get; set; } = string.Empty;
}
