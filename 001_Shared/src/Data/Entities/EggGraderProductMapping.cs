/*
 * Mapping entity whose only members come from BaseEntity: id, stamp, deletion.
 */
namespace Shared.Data.Entities;

public class EggGraderProductMapping : BaseEntity
{
}
