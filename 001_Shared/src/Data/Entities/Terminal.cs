/*
 * Terminal entity, listed under Location's Terminals, adding no members.
 */
namespace Shared.Data.Entities;

public class Terminal : BaseEntity
{
}
