/*
 * Wraps an egg grader entity for UI binding: scalar properties read from the entity and write back
 * into it through SetProperty, and the constructor copies the entity's collections into observable
 * collections. Products and product mappings are filled first and only then subscribed, so later
 * adds, removes and resets are mirrored into the entity's lists, with mappings turned back into
 * entities through GetEggGraderProductMapping. TrackLaneMappings expands the per-group lane
 * dictionary into per-track entries on every read.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;

public partial class EggGraderModel : BaseEntityModel<EggGrader, EggGraderModel>, IFactory<EggGrader, EggGraderModel>
{
    private readonly ObservableCollection<EggGraderProduct> _eggGraderProducts;
    private readonly ObservableCollection<EggGraderProductMappingModel> _eggGraderProductMappings;

    public EggGraderModel(EggGrader eggGrader) : base(eggGrader)
    {
        Id = eggGrader.Id;
        TrackGroupLaneMappings = eggGrader.TrackGroupLaneMappings;
        LayingHouses = [];
        EggGraderEquipments = [];
        _eggGraderProducts = [];
        _eggGraderProductMappings = [];

        // The entity's list is set to an empty one when null, so SyncCollection always receives a
        // list and later additions have somewhere to go.
        _entity.LayingHouses ??= [];
        SyncCollection(eggGrader.LayingHouses, LayingHouses);

        _entity.EggGraderEquipments ??= [];
        SyncCollection(eggGrader.EggGraderEquipments, EggGraderEquipments);
        
        // The collection is filled before the handler is attached, so these initial adds do not
        // run the handler and add the same products to the entity a second time.
        EggGraderProducts.Clear();
        foreach (EggGraderProduct product in _entity.EggGraderProducts ?? [])
        {
            EggGraderProducts.Add(product);
        }
        EggGraderProducts.CollectionChanged += EggGraderProducts_CollectionChanged;
        
        EggGraderProductMappings.Clear();
        foreach (EggGraderProductMapping eggGraderProductMapping in _entity.EggGraderProductMappings ?? [])
        {
            EggGraderProductMappings.Add(new(eggGraderProductMapping));
        }
        EggGraderProductMappings.CollectionChanged += EggGraderProductMappings_CollectionChanged;
    }

    /// <summary>
    /// Static factory required by IFactory, so generic code can build the model from an entity.
    /// </summary>
    public static EggGraderModel New(EggGrader e) => new(e);

    private void EggGraderProducts_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // The entity's list may still be null here, so it is created on the first change.
        _entity.EggGraderProducts ??= [];
        // A Reset carries no NewItems or OldItems, so the entity list is rebuilt from the
        // observable collection's current contents. A Replace carries both, so the new item is
        // added and the old one removed.
        if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
        {
            _entity.EggGraderProducts.Clear();
            foreach (EggGraderProduct item in EggGraderProducts) _entity.EggGraderProducts.Add(item);
        }

        if (e.NewItems is not null)
        {
            foreach (EggGraderProduct newItem in e.NewItems)
            {
                _entity.EggGraderProducts.Add(newItem);
            }
        }

        if (e.OldItems is not null)
        {
            foreach (EggGraderProduct oldItem in e.OldItems)
            {
                _entity.EggGraderProducts.Remove(oldItem);
            }
        }
    }

    private void EggGraderProductMappings_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Same mirroring as for products, except that each model is converted to its entity before
        // being added or removed.
        _entity.EggGraderProductMappings ??= [];
        if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
        {
            _entity.EggGraderProductMappings.Clear();
            foreach (EggGraderProductMappingModel item in EggGraderProductMappings) _entity.EggGraderProductMappings.Add(item.GetEggGraderProductMapping());
        }

        if (e.NewItems is not null)
        {
            foreach (EggGraderProductMappingModel newItem in e.NewItems)
            {
                _entity.EggGraderProductMappings.Add(newItem.GetEggGraderProductMapping());
            }
        }

        if (e.OldItems is not null)
        {
            foreach (EggGraderProductMappingModel oldItem in e.OldItems)
            {
                _entity.EggGraderProductMappings.Remove(oldItem.GetEggGraderProductMapping());
            }
        }
    }

    /// <summary>
    /// Captured once in the constructor and has no setter.
    /// </summary>
    public Guid? Id { get; }
    /// <summary>
    /// SetProperty compares the old and new values, runs the lambda to write into the entity and
    /// raises the change notification only when the value differs.
    /// </summary>
    public string? Code { get => _entity.Code; set => SetProperty(_entity.Code, value, _entity, (p, v) => p.Code = v); }
    public string? Name { get => _entity.Name; set => SetProperty(_entity.Name, value, _entity, (p, v) => p.Name = v); }
    public ulong MachineNumber { get => _entity.MachineNumber; set => SetProperty(_entity.MachineNumber, value, _entity, (p, v) => p.MachineNumber = v); }
    public string? ImportPath { get => _entity.ImportPath; set => SetProperty(_entity.ImportPath, value, _entity, (p, v) => p.ImportPath = v); }
    public string? ExportPath { get => _entity.ExportPath; set => SetProperty(_entity.ExportPath, value, _entity, (p, v) => p.ExportPath = v); }
    public bool HasAccumulator { get => _entity.HasAccumulator; set => SetProperty(_entity.HasAccumulator, value, _entity, (p, v) => p.HasAccumulator = v); }
    public int NumTracks { get => _entity.NumTracks; set => SetProperty(_entity.NumTracks, value, _entity, (p, v) => p.NumTracks = v); }
    public int NumLanes { get => _entity.NumLanes; set => SetProperty(_entity.NumLanes, value, _entity, (p, v) => p.NumLanes = v); }

    public Guid? EggGraderTypeId { get => _entity.EggGraderTypeId; }
    public Guid? PackingCenterLocationId { get => _entity.PackingCenterLocationId; }
    public EggGraderType? EggGraderType { get => _entity.EggGraderType; set => SetProperty(_entity.EggGraderType, value, _entity, (p, v) => p.EggGraderType = v); }
    public Location? PackingCenterLocation { get => _entity.PackingCenterLocation; set => SetProperty(_entity.PackingCenterLocation, value, _entity, (p, v) => p.PackingCenterLocation = v); }

    public ObservableCollection<EggGraderProduct> EggGraderProducts => _eggGraderProducts;
    public ObservableCollection<EggGraderProductMappingModel> EggGraderProductMappings => _eggGraderProductMappings;
    public ObservableCollection<EggGraderLayingHouseModel> LayingHouses { get; }
    public ObservableCollection<EggGraderEquipmentModel> EggGraderEquipments { get; }

    
    /// <summary>
    /// Keys are track group numbers, as read by TrackLaneMappings. The constructor replaces this
    /// default with the entity's dictionary.
    /// </summary>
    public Dictionary<int, List<string>> TrackGroupLaneMappings { get; set; } = [];
    /// <summary>
    /// Group g maps to tracks 2g-1 and 2g, and both tracks share the same list instance. With
    /// NumTracks 5 and groups 1 to 3, the result has tracks 1 to 5, and track 6 is dropped. Only
    /// the second track is checked against NumTracks.
    /// </summary>
    public Dictionary<int, List<string>> TrackLaneMappings
    {
        get
        {
            Dictionary<int, List<string>> trackLaneMappings = [];

            foreach (var (itemGroup, lanes) in TrackGroupLaneMappings.OrderBy(x => x.Key).ToList())
            {
                var track1 = itemGroup * 2 - 1;
                var track2 = itemGroup * 2;

                trackLaneMappings[track1] = lanes;

                if (track2 <= _entity.NumTracks)
                {
                    trackLaneMappings[track2] = lanes;
                }
            }
            
            return trackLaneMappings;
        }
    }
    
}
