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

        _entity.LayingHouses ??= [];
        SyncCollection(eggGrader.LayingHouses, LayingHouses);

        _entity.EggGraderEquipments ??= [];
        SyncCollection(eggGrader.EggGraderEquipments, EggGraderEquipments);
        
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

    public static EggGraderModel New(EggGrader e) => new(e);

    private void EggGraderProducts_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _entity.EggGraderProducts ??= [];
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
        _entity.EggGraderProductMappings ??= [];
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

    public Guid? Id { get; }
    public string? Code { get; set; }
    public string? Name { get; set; }
    public ulong MachineNumber { get; set; }
    public string? ImportPath { get; set; }
    public string? ExportPath { get; set; }
    public bool HasAccumulator { get; set; }
    public int NumTracks { get; set; }
    public int NumLanes { get; set; }

    public Guid? EggGraderTypeId { get; }
    public Guid? PackingCenterLocationId { get; }
    public EggGraderType? EggGraderType { get; set; }
    public Location? PackingCenterLocation { get; set; }

    public ObservableCollection<EggGraderProduct> EggGraderProducts => _eggGraderProducts;
    public ObservableCollection<EggGraderProductMappingModel> EggGraderProductMappings => _eggGraderProductMappings;
    public ObservableCollection<EggGraderLayingHouseModel> LayingHouses { get; }
    public ObservableCollection<EggGraderEquipmentModel> EggGraderEquipments { get; }

    
    public Dictionary<int, List<string>> TrackGroupLaneMappings { get; set; } = [];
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
