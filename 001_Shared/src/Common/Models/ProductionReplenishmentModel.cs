/*
 * Pairs a product's required Quantity with its available Stock and holds one line per StockLevel
 * behind it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using Shared.Data.Models;

namespace Shared.Common.Models;

public class ProductionReplenishmentModel
{
    public List<ProductionReplenishmentLineModel> Lines = [];

    private Product? _product;
    public required Product? Product { get; set; }
    private decimal _quantity = 0;
    public required decimal Quantity { get; set; }
    private decimal _stock = 0;
    public required decimal Stock { get; set; }
    private bool _isRequired = false;
    public required bool IsRequired { get; set; }

    public string? Name => Product?.Name;

    /// <summary>
    /// Stock 10 against Quantity 10 counts as complete; Stock 9.5 does not.
    /// </summary>
    public bool IsComplete => Stock >= Quantity;

}

public class ProductionReplenishmentLineModel
{
    private ProductionReplenishmentModel? _parent;
    private StockLevel? _stockLevel;
    
    public required ProductionReplenishmentModel? Parent { get; set; }
    public StockLevel? StockLevel { get; set; }
    /// <summary>
    /// Takes the product's name, else the finished good's, and is null when the StockLevel is
    /// missing.
    /// </summary>
    public string? Name => StockLevel?.Product?.Name ?? StockLevel?.FinishedGood?.Name;
    public decimal Quantity => StockLevel?.Stock ?? 0;
}
