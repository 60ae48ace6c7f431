/*
 * Held in PackSpec's PackSpecProducts; declares no members of its own.
 */
namespace Shared.Data.Entities;

public class PackSpecProduct : BaseEntity
{
}
