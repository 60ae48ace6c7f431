namespace Shared.Data.Enums;

/// <summary>
/// Sort order of lane and zone codes: numeric codes sort by their number, so that "10" comes after "2".
/// </summary>
public static class ProductButcheringSortOrders
{
    public static int? GetSortOrder(string code) => int.TryParse(code, out var number) ? number : null;
}
