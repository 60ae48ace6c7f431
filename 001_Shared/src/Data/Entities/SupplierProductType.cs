/*
 * Entity in Supplier's SupplierProductTypes list, with no own members.
 */
namespace Shared.Data.Entities;

public class SupplierProductType : BaseEntity
{
}
