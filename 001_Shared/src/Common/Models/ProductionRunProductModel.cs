/*
 * Wraps a ProductionRunProduct entity as a bindable model whose properties read from the entity
 * and write back through SetProperty. It also keeps the entity's comma-separated ZonesStr and
 * LanesStr in step with the observable Zones and Lanes collections. The constructor normalizes
 * each string, writes the result back to the entity, fills the collection, and only then attaches
 * the CollectionChanged handler, so filling does not trigger rewrites. After that, any edit to
 * Zones or Lanes rejoins the whole collection into its string property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Shared.Common.Models;

public partial class ProductionRunProductModel : BaseEntityModel<ProductionRunProduct, ProductionRunProductModel>, IFactory<ProductionRunProduct, ProductionRunProductModel>
{
    /// <summary>
    /// The collection instances are never replaced, so bindings and the handlers attached in the
    /// constructor stay attached to them.
    /// </summary>
    private readonly ObservableCollection<string> _lanes = new ObservableCollection<string>();
    private readonly ObservableCollection<string> _zones = new ObservableCollection<string>();

    public ProductionRunProductModel(ProductionRunProduct productionRunProduct) : base(productionRunProduct)
    {
        Id = productionRunProduct.Id;
        // Starts empty and is filled from the entity's batch list by SyncCollection below; the ??=
        // makes sure that list exists before it is passed.
        ProductionRunProductBatches = new ObservableCollection<ProductionRunProductBatchModel>();

        // Create navigation properties to avoid null reference errors in bindings
        _entity.ProductionRunProductBatches ??= new List<ProductionRunProductBatch>();

        // Sync on collection properties
        SyncCollection(productionRunProduct.ProductionRunProductBatches, ProductionRunProductBatches);

        // Sync on ZonesStr changes
        var zones = _entity.ZonesStr
            .Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Distinct()
            .OrderBy(s => ProductButcheringSortOrders.GetSortOrder(s) ?? int.MaxValue)
            .ThenBy(s => s)
            .ToList();
        // ZonesStr must be non-null because Split is called on it. Entries without a sort order
        // get int.MaxValue and sort after known ones, then alphabetically. For example, "B,,A,B"
        // with no known sort orders becomes "A,B".
        ZonesStr = string.Join(',', zones);

        Zones.Clear();
        // Filled before Zones_CollectionChanged is attached, so these Adds do not each rewrite
        // ZonesStr.
        foreach (var zone in zones!)
        {
            Zones.Add(zone);
        }

        // Sync on Zones changes
        Zones.CollectionChanged += Zones_CollectionChanged;

        // Sync on LanesStr changes
        var lanes = _entity.LanesStr
            .Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Distinct()
            .OrderBy(s => ProductButcheringSortOrders.GetSortOrder(s) ?? int.MaxValue)
            .ThenBy(s => s)
            .ToList();
        // Uses the same normalization as zones and has the same requirement that LanesStr is
        // non-null.
        LanesStr = string.Join(',', lanes);

        Lanes.Clear();
        foreach (var lane in lanes!)
        {
            Lanes.Add(lane);
        }

        // Sync on Lanes changes
        Lanes.CollectionChanged += Lanes_CollectionChanged;
    }

    /// <summary>
    /// Factory used to build a model from an entity, as required by IFactory.
    /// </summary>
    public static ProductionRunProductModel New(ProductionRunProduct e) => new(e);

    /// <summary>
    /// Rejoins in the collection's current order without re-sorting or removing duplicates: adding
    /// "A" to a Zones holding "B" gives "B,A".
    /// </summary>
    private void Zones_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        ZonesStr = string.Join(',', Zones);
    }

    /// <summary>
    /// As with zones, the current order of Lanes is kept, so an edit can leave LanesStr unsorted.
    /// </summary>
    private void Lanes_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        LanesStr = string.Join(',', Lanes);
    }

    // Forward entity properties as model properties, Make PK and ReadOnly properties immutable by removing the setter.
    public Guid? Id { get; }

    // [Sqlite] IDENTITY column
    public int MobaId { get => _entity.MobaId; set => SetProperty(_entity.MobaId, value,_entity, (p,v)=>p.MobaId=v);}

    /// <summary>
    /// Each setter passes the current entity value, the new value, the entity and a callback that
    /// stores the value on the entity; setters marked private can only be called inside this class.
    /// </summary>
    public DateTime? StartDate { get => _entity.StartDate; set => SetProperty(_entity.StartDate, value,_entity, (p,v)=>p.StartDate=v); }

    public Guid? ProductionOrderDocumentId { get => _entity.ProductionOrderDocumentId; private set => SetProperty(_entity.ProductionOrderDocumentId, value,_entity, (p, v) =>p.ProductionOrderDocumentId = v); }

    public Guid? ProductId { get => _entity.ProductId; private set => SetProperty(_entity.ProductId, value,_entity, (p,v)=>p.ProductId=v); }

    public Guid? BOMId { get => _entity.BOMId; private set => SetProperty(_entity.BOMId, value,_entity, (p,v)=>p.BOMId=v); }

    public Guid? ProductPackagingId { get => _entity.ProductPackagingId; private set => SetProperty(_entity.ProductPackagingId, value,_entity, (p,v)=>p.ProductPackagingId=v); }

    public decimal PlannedQuantity { get => _entity.PlannedQuantity; set => SetProperty(_entity.PlannedQuantity, value,_entity, (p,v)=>p.PlannedQuantity=v); }

    public decimal ReportedQuantity { get => _entity.ReportedQuantity; set => SetProperty(_entity.ReportedQuantity, value,_entity, (p,v)=>p.ReportedQuantity=v); }

    public decimal Quantity { get => _entity.Quantity; set => SetProperty(_entity.Quantity, value,_entity, (p,v)=>p.Quantity=v); }

    public DateTime? BestBeforeDate { get => _entity.BestBeforeDate; set => SetProperty(_entity.BestBeforeDate, value,_entity, (p,v)=>p.BestBeforeDate=v); }

    /// <summary>
    /// Private setters mean outside code changes LanesStr and ZonesStr only by editing Lanes and
    /// Zones.
    /// </summary>
    public string LanesStr { get => _entity.LanesStr; private set => SetProperty(_entity.LanesStr, value,_entity, (p,v)=>p.LanesStr=v); }

    public string ZonesStr { get => _entity.ZonesStr; private set => SetProperty(_entity.ZonesStr, value,_entity, (p,v)=>p.ZonesStr=v); }

    public Guid? ProductionStateId { get => _entity.ProductionStateId; private set => SetProperty(_entity.ProductionStateId, value,_entity, (p,v)=>p.ProductionStateId=v); }

    // [Sqlite] Navigational Properties
    public Document? ProductionOrderDocument { get => _entity.ProductionOrderDocument; set => SetProperty(_entity.ProductionOrderDocument, value,_entity, (p,v)=>p.ProductionOrderDocument=v); }

    public Product? Product { get => _entity.Product; set => SetProperty(_entity.Product, value,_entity, (p,v)=>p.Product=v); }

    public BOM? BOM { get => _entity.BOM; set => SetProperty(_entity.BOM, value,_entity, (p,v)=>p.BOM=v); }

    public ProductPackaging? ProductPackaging { get => _entity.ProductPackaging; set => SetProperty(_entity.ProductPackaging, value,_entity, (p,v)=>p.ProductPackaging=v); }
    
    public ProductionState? ProductionState { get => _entity.ProductionState; set => SetProperty(_entity.ProductionState, value,_entity, (p,v)=>p.ProductionState=v); }

    
    // #cm# Model specific properties
    public ObservableCollection<string> Zones { get { return _zones; } }

    public ObservableCollection<string> Lanes { get { return _lanes; } }

    public ObservableCollection<ProductionRunProductBatchModel> ProductionRunProductBatches { get; }
    
    /// <summary>
    /// A product without a ProductionState sorts last because it gets int.MaxValue.
    /// </summary>
    public int StateSortOrder => ProductionState?.SortOrder ?? int.MaxValue;

    /// <summary>
    /// Computed on every read. A null, empty or whitespace LanesStr is returned unchanged;
    /// otherwise the lanes are sorted as in the constructor and joined with dashes, so "3,1,3" with
    /// no known sort orders becomes "1-3".
    /// </summary>
    public string? LanesStrGrouped =>
        string.IsNullOrWhiteSpace(LanesStr)
            ? LanesStr
            : string.Join("-", LanesStr.Split(',', StringSplitOptions.RemoveEmptyEntries)
                .Distinct()
                .OrderBy(s => ProductButcheringSortOrders.GetSortOrder(s) ?? int.MaxValue)
                .ThenBy(s => s));

}
