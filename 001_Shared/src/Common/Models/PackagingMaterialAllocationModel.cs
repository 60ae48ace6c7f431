/*
 * Wraps a PackagingMaterialAllocation entity in a model with no members of its own; New constructs
 * one from an entity by calling the constructor.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class PackagingMaterialAllocationModel : BaseEntityModel<PackagingMaterialAllocation, PackagingMaterialAllocationModel>, IFactory<PackagingMaterialAllocation, PackagingMaterialAllocationModel>
{
    public PackagingMaterialAllocationModel(PackagingMaterialAllocation packagingMaterialAllocation) : base(packagingMaterialAllocation)
    {
    }

    public static PackagingMaterialAllocationModel New(PackagingMaterialAllocation e) => new(e);
}
