/*
 * Model wrapper for a SupplierLayingHouse entity that adds no members of its own; the static New
 * builds one exactly as the constructor does.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class SupplierLayingHouseModel : BaseEntityModel<SupplierLayingHouse, SupplierLayingHouseModel>, IFactory<SupplierLayingHouse, SupplierLayingHouseModel>
{
    public SupplierLayingHouseModel(SupplierLayingHouse supplierLayingHouse) : base(supplierLayingHouse)
    {
    }

    public static SupplierLayingHouseModel New(SupplierLayingHouse e) => new(e);
}
