/*
 * Declares nothing of its own; identity and stamps come from BaseEntity.
 */
namespace Shared.Data.Entities;

public class EggGraderProduct : BaseEntity
{
}
