/*
 * Wraps a PackSpec entity and shows its levels and products as observable model collections. One
 * level model is built per entity level, and the products collection is filled through
 * SyncCollection. Adding or removing a level model is mirrored into the entity's level list and
 * followed by RefreshStuff, which renumbers the levels from 1 and links each one to the level
 * before it. Product changes only raise a property change.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using Shared.Common;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;

public partial class PackSpecModel : BaseEntityModel<PackSpec, PackSpecModel>, IFactory<PackSpec, PackSpecModel>
{
    public PackSpecModel(PackSpec packSpec) : base(packSpec)
    {
        Id = packSpec.Id;
        PackSpecLevels = [];
        PackSpecProducts = [];

        PackSpecLevels.Clear();
        foreach (PackSpecLevel packSpecLevel in _entity.PackSpecLevels ?? [])
        {
            PackSpecLevels.Add(new(packSpecLevel));
        }

        packSpec.PackSpecProducts ??= [];
        SyncCollection(packSpec.PackSpecProducts, PackSpecProducts);
        // Runs before the handlers are attached, so levels are numbered and linked from the start.
        RefreshStuff();

        PackSpecLevels.CollectionChanged += PackSpecLevels_CollectionChanged;
        PackSpecProducts.CollectionChanged += PackSpecProducts_CollectionChanged;
        
    }

    public static PackSpecModel New(PackSpec e) => new(e);

    private void PackSpecProducts_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(PackSpecProducts));
    }

    private void PackSpecLevels_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _entity.PackSpecLevels ??= [];

        if (e.NewItems != null)
        {
            foreach (PackSpecLevelModel itemModel in e.NewItems)
            {
                _entity.PackSpecLevels.Add(itemModel.GetEntity());
            }
        }

        if (e.OldItems != null)
        {
            foreach (PackSpecLevelModel itemModel in e.OldItems)
            {
                _entity.PackSpecLevels.Remove(itemModel.GetEntity());
            }
        }

        // A level added with LevelNumber 0 next to levels 1 and 2 sorts first and comes out as 1,
        // pushing the others to 2 and 3.
        RefreshStuff();
    }

    public Guid? Id { get; }
    public string? Code { get; set; }
    public string? Name { get; set; }
    public bool Active { get; set; }
    public Guid? HandlingUnitTypeId { get; private set; }
    public HandlingUnitType? HandlingUnitType { get; set; }
    public ObservableCollection<PackSpecLevelModel> PackSpecLevels { get; }
    public ObservableCollection<PackSpecProductModel> PackSpecProducts { get; }

    private void RefreshStuff()
    {
        // OrderBy is stable, so levels with equal numbers keep their collection order; the
        // collection itself is not reordered, and only LevelNumber and PreviousPackSpecLevel
        // change.
        List<PackSpecLevelModel> levels = PackSpecLevels.OrderBy(x => x.LevelNumber).ToList();

        PackSpecLevelModel? previousLevel = null;

        foreach (PackSpecLevelModel level in levels)
        {
            if (previousLevel is null)
            {
                level.LevelNumber = 1;
                level.PreviousPackSpecLevel = null;
            }
            else
            {
                level.LevelNumber = previousLevel.LevelNumber + 1;
                level.PreviousPackSpecLevel = previousLevel;
            }

            previousLevel = level;
        }
    }
    
}
