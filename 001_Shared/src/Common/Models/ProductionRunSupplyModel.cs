/*
 * Wraps a ProductionRunSupply entity as a bindable model and forwards its properties through
 * SetProperty, while mirroring the comma-separated ZonesStr into an observable Zones collection.
 * The constructor sorts zones by plain string order and does not write the result back, so
 * ZonesStr keeps its stored form until Zones first changes. After that, every change to Zones
 * rejoins the collection into ZonesStr. TracksLanesFromTrackGroups builds a new list on each read:
 * each zone is mapped to its sort order, and zones that have none are skipped.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Data.Entities;
using System.Linq;
using Shared.Data.Enums;

namespace Shared.Common.Models;

public partial class ProductionRunSupplyModel : BaseEntityModel<ProductionRunSupply, ProductionRunSupplyModel>, IFactory<ProductionRunSupply, ProductionRunSupplyModel>
{
    /// <summary>
    /// The instance is never replaced, so the CollectionChanged subscription stays attached.
    /// </summary>
    private readonly ObservableCollection<string> _zones = new ObservableCollection<string>();

    public ProductionRunSupplyModel(ProductionRunSupply productionRunSupply) : base(productionRunSupply)
    {
        Id = productionRunSupply.Id;
        // #cm# Sync on ZonesStr changes
        var zones = _entity.ZonesStr
            .Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Distinct()
            .OrderBy(s => s)
            .ToList();

        // Zones is filled before the handler is attached. For example, "2,10,,2" gives Zones
        // ["10","2"] (string order, not numeric), while ZonesStr stays "2,10,,2".
        Zones.Clear();
        foreach (var zone in zones!)
        {
            Zones.Add(zone);
        }
        
        // #cm# Sync on Zones changes
        Zones.CollectionChanged += Zones_CollectionChanged;

    }

    /// <summary>
    /// Factory used to build a model from an entity, as required by IFactory.
    /// </summary>
    public static ProductionRunSupplyModel New(ProductionRunSupply e) => new(e);

    /// <summary>
    /// The first edit also normalizes the stored string: adding "3" to ["10","2"] sets ZonesStr to
    /// "10,2,3".
    /// </summary>
    private void Zones_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        ZonesStr = string.Join(',', Zones);
    }

    // Forward entity properties as model properties, Make PK and ReadOnly properties immutable by removing the setter.
    public Guid? Id { get; }

    /// <summary>
    /// Id properties with private setters can only be changed inside this class; the navigation
    /// properties below have public setters.
    /// </summary>
    public Guid? ProductionRunId { get => _entity.ProductionRunId; private set=> SetProperty(_entity.ProductionRunId, value,_entity, (p,v)=>p.ProductionRunId=v); }

    // [Sqlite] IDENTITY column
    public int MobaId { get => _entity.MobaId; set => SetProperty(_entity.MobaId, value,_entity, (p,v)=>p.MobaId=v);}

    public EggProducerTypeCode? EggProducerTypeCode { get => _entity.EggProducerTypeCode; set => SetProperty(_entity.EggProducerTypeCode, value,_entity, (p,v)=>p.EggProducerTypeCode=v); }

    public DateTime? LayDate { get => _entity.LayDate; set => SetProperty(_entity.LayDate, value,_entity, (p,v)=>p.LayDate=v); }

    public InfeedTypeCode? InfeedTypeCode { get => _entity.InfeedTypeCode; set => SetProperty(_entity.InfeedTypeCode, value,_entity, (p,v)=>p.InfeedTypeCode=v); }

    public Guid? EggProductionSystemId { get => _entity.EggProductionSystemId; private set => SetProperty(_entity.EggProductionSystemId, value,_entity, (p,v)=>p.EggProductionSystemId=v); }

    public Guid? PavillionId { get => _entity.PavillionId; private set => SetProperty(_entity.PavillionId, value,_entity, (p,v)=>p.PavillionId=v); }

    public Guid? SupplierId { get => _entity.SupplierId; private set => SetProperty(_entity.SupplierId, value,_entity, (p,v)=>p.SupplierId=v); }

    public Guid? LotId { get => _entity.LotId; private set => SetProperty(_entity.LotId, value,_entity, (p,v)=>p.LotId=v); }

    public bool IsNext { get => _entity.IsNext; set => SetProperty(_entity.IsNext, value,_entity, (p,v)=>p.IsNext=v); }

    public int SortOrder { get => _entity.SortOrder; set => SetProperty(_entity.SortOrder, value,_entity, (p,v)=>p.SortOrder=v); }

    public string EggProducerCode { get => _entity.EggProducerCode; set => SetProperty(_entity.EggProducerCode, value,_entity, (p,v)=>p.EggProducerCode=v); }

    public string ZonesStr { get => _entity.ZonesStr; private set => SetProperty(_entity.ZonesStr, value,_entity, (p,v)=>p.ZonesStr=v); }

    public Guid? ProductionRunSupplyStatusId { get => _entity.ProductionRunSupplyStatusId; private set => SetProperty(_entity.ProductionRunSupplyStatusId, value,_entity, (p,v)=>p.ProductionRunSupplyStatusId=v); }

    // Navigational Properties
    public EggProductionSystem? EggProductionSystem { get => _entity.EggProductionSystem; set => SetProperty(_entity.EggProductionSystem, value,_entity, (p,v)=>p.EggProductionSystem=v); }

    public Location? Pavillion { get => _entity.Pavillion; set => SetProperty(_entity.Pavillion, value,_entity, (p,v)=>p.Pavillion=v); }

    public Supplier? Supplier { get => _entity.Supplier; set => SetProperty(_entity.Supplier, value,_entity, (p,v)=>p.Supplier=v); }

    public ProductionRunSupplyStatus? ProductionRunSupplyStatus { get => _entity.ProductionRunSupplyStatus; set => SetProperty(_entity.ProductionRunSupplyStatus, value,_entity, (p,v)=>p.ProductionRunSupplyStatus=v); }

    public InfeedType InfeedType { get => _entity.InfeedType; set => SetProperty(_entity.InfeedType, value,_entity, (p,v)=>p.InfeedType=v); }

    
    // #cm# Model BO specific properties
    public ObservableCollection<string> Zones { get { return _zones; } }

    /// <summary>
    /// Kept only on the model and not on the entity, unlike the forwarded navigation properties.
    /// </summary>
    public EggProducer? EggProducer { get; set; }

    // One entry per zone of the supply: the zones are the egg grader's track groups
    public List<TrackLaneModel> TracksLanesFromTrackGroups =>
        Zones.Select(zone => ProductButcheringSortOrders.GetSortOrder(zone))
            .Where(trackGroupId => trackGroupId.HasValue)
            .Select(trackGroupId => new TrackLaneModel(trackGroupId!.Value, EggProductionSystemId))
            .ToList();
}

/// <summary>
/// Pairs a zone's sort order, used as a track group id, with the supply's EggProductionSystemId.
/// For example, zones ["A","X"] where only "A" has sort order 4 give one entry, (4,
/// EggProductionSystemId).
/// </summary>
public record TrackLaneModel(int TrackGroupId, Guid? EggProductionSystemId);
