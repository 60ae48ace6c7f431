/*
 * Wraps one EggGraderProductMapping entity in an observable, validatable model and keeps a
 * reference to it, which GetEggGraderProductMapping returns.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;

public partial class EggGraderProductMappingModel : ObservableValidator
{
    /// <summary>
    /// The entity passed to the constructor; the model reads only its Id and otherwise leaves it
    /// untouched.
    /// </summary>
    private readonly EggGraderProductMapping _eggGraderProductMapping;
    private readonly ObservableCollection<EggGraderLayingHouse> _layingHouses;
    private readonly ObservableCollection<EggGraderProduct> _eggGraderProducts;
    private readonly ObservableCollection<EggGraderProductMapping> _eggGraderProductMappings;

    public EggGraderProductMappingModel(EggGraderProductMapping eggGraderProductMapping)
    {
        _eggGraderProductMapping = eggGraderProductMapping;
        // Id is a value copied once here, so a later change to the entity's Id does not show on
        // the model.
        Id = eggGraderProductMapping.Id;
    }

    public EggGraderProductMapping GetEggGraderProductMapping() => _eggGraderProductMapping;


    public Guid? Id { get; }
    public Guid? EggGraderId { get; }
    public Guid? EggGraderProductId { get; }
    public Guid? ProductId { get; }
    public EggGraderProduct? EggGraderProduct { get; set; }
    public Product? Product { get; set; }
    public ObservableCollection<EggGraderLayingHouse> LayingHouses { get; }
    public ObservableCollection<EggGraderProduct> EggGraderProducts { get; }
    public ObservableCollection<EggGraderProductMapping> EggGraderProductMappings { get; }

}
