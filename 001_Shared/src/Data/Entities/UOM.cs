/*
 * UOM entity referenced by Product and DocumentLine; it adds no members.
 */
namespace Shared.Data.Entities;

public class UOM : BaseEntity
{
}
