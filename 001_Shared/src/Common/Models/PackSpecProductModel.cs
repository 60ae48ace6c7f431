/*
 * Model wrapper for a PackSpecProduct entity; it adds no members, and the static New does what the
 * constructor does.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class PackSpecProductModel : BaseEntityModel<PackSpecProduct, PackSpecProductModel>, IFactory<PackSpecProduct, PackSpecProductModel>
{
    public PackSpecProductModel(PackSpecProduct packSpecProduct) : base(packSpecProduct)
    {
    }

    public static PackSpecProductModel New(PackSpecProduct e) => new(e);
}
