/*
 * Entity with no members of its own, held in Document's DocumentProductionBatches.
 */
namespace Shared.Data.Entities;

public class DocumentProductionBatch : BaseEntity
{
}
