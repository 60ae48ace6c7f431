using System.Collections.ObjectModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Observable model wrapper for ProductionRun entity.
/// </summary>
public class ProductionRunModel : BaseEntityModel<ProductionRun, ProductionRunModel>, IFactory<ProductionRun, ProductionRunModel>
{
    public ProductionRunModel(ProductionRun productionRun) : base(productionRun)
    {
        ProductionRunProducts = new ObservableCollection<ProductionRunProductModel>();
        ProductionRunSupplies = new ObservableCollection<ProductionRunSupplyModel>();

        // Create navigation properties to avoid null reference errors in bindings
        _entity.ProductionRunProducts ??= new List<ProductionRunProduct>();
        _entity.ProductionRunSupplies ??= new List<ProductionRunSupply>();

        // Sync on collection properties
        SyncCollection(productionRun.ProductionRunProducts, ProductionRunProducts);
        SyncCollection(productionRun.ProductionRunSupplies, ProductionRunSupplies);
    }

    public static ProductionRunModel New(ProductionRun e) => new(e);

    public EggGrader? EggGrader => _entity.EggGrader;

    public Location? OriginLocation => _entity.OriginLocation;

    public ObservableCollection<ProductionRunProductModel> ProductionRunProducts { get; }

    public ObservableCollection<ProductionRunSupplyModel> ProductionRunSupplies { get; }

    // Products being produced: their production state is the active one
    public IEnumerable<ProductionRunProductModel> ActiveProductionRunProducts =>
        ProductionRunProducts.Where(prp => prp.ProductionState?.Code == "active");
}
