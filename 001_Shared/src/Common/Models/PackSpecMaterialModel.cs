/*
 * Wraps a PackSpecMaterial entity together with an optional pack spec level model, and exposes the
 * material's product.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class PackSpecMaterialModel : BaseEntityModel<PackSpecMaterial, PackSpecMaterialModel>, IFactory<PackSpecMaterial, PackSpecMaterialModel>
{
    public PackSpecMaterialModel(PackSpecMaterial packSpecMaterial, PackSpecLevelModel? packSpecLevel) : base(packSpecMaterial)
    {
        PackSpecLevel = packSpecLevel;
    }

    /// <summary>
    /// Models made through New have no level, since PackSpecLevel is get-only and set once in the
    /// constructor.
    /// </summary>
    public static PackSpecMaterialModel New(PackSpecMaterial e) => new(e, null);

    public PackSpecLevelModel? PackSpecLevel { get; }

    public Product? Product { get => _entity.Product; set => SetProperty(_entity.Product, value,_entity, (p,v)=>p.Product=v); }
}
