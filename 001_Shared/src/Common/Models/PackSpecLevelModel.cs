/*
 * Wraps a PackSpecLevel entity through BaseEntityModel and shows its materials as
 * PackSpecMaterialModels, each built with this level passed in. After the initial fill, every
 * material model added to or removed from PackSpecMaterials is mirrored into the entity's list via
 * GetEntity. PackSpecModel sets LevelNumber and PreviousPackSpecLevel when it renumbers its
 * levels.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using Shared.Common;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;

public partial class PackSpecLevelModel : BaseEntityModel<PackSpecLevel, PackSpecLevelModel>, IFactory<PackSpecLevel, PackSpecLevelModel>
{
    public PackSpecLevelModel(PackSpecLevel packSpecLevel) : base(packSpecLevel)
    {
        Id = packSpecLevel.Id;
        PackSpecMaterials = [];

        // Gives the entity an empty list when it has none, so the loop below cannot hit null.
        packSpecLevel.PackSpecMaterials ??= [];

        PackSpecMaterials.Clear();

        foreach (PackSpecMaterial material in packSpecLevel.PackSpecMaterials)
        {
            PackSpecMaterials.Add(new(material, this));
        }

        PackSpecMaterials.CollectionChanged += PackSpecMaterials_CollectionChanged;
    }

    public static PackSpecLevelModel New(PackSpecLevel e) => new(e);

    private void PackSpecMaterials_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _entity.PackSpecMaterials ??= [];

        if (e.NewItems != null)
        {
            foreach (PackSpecMaterialModel itemModel in e.NewItems)
            {
                _entity.PackSpecMaterials.Add(itemModel.GetEntity());
            }
        }

        if (e.OldItems != null)
        {
            foreach (PackSpecMaterialModel itemModel in e.OldItems)
            {
                _entity.PackSpecMaterials.Remove(itemModel.GetEntity());
            }
        }
    }

    public Guid? Id { get; }
    public Guid? PackSpecId { get; private set; }
    public int LevelNumber { get; set; }
    public PackSpec? PackSpec { get; set; }
    public PackSpecLevelModel? PreviousPackSpecLevel { get; set; }
    public ObservableCollection<PackSpecMaterialModel> PackSpecMaterials { get; }

    /// <summary>
    /// Read anew on each access; null when there are no materials or the first one has no Product.
    /// </summary>
    public Product? FirstProduct => PackSpecMaterials.FirstOrDefault()?.Product;

    private PackSpecLevelModel? _previousPackSpecLevel;

}
