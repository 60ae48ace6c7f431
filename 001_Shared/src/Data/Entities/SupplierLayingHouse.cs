/*
 * Held in Supplier's SupplierLayingHouses; adds no members to BaseEntity.
 */
namespace Shared.Data.Entities;

public class SupplierLayingHouse : BaseEntity
{
}
