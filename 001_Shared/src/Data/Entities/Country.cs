/*
 * Country entity; Supplier references it, and it adds no members.
 */
namespace Shared.Data.Entities;

public class Country : BaseEntity
{
}
