/*
 * Entity with no members beyond those inherited from BaseEntity.
 */
namespace Shared.Data.Entities;

public class EggGraderLayingHouse : BaseEntity
{
}
