/*
 * Entity declaring no members beyond BaseEntity's id, stamp and deletion flag.
 */
namespace Shared.Data.Entities;

public class ActivityStatus : BaseEntity
{
}
