/*
 * ProductionRunSupplyStatus entity with no members beyond BaseEntity's Id, UpdatedAt and
 * IsDeleted.
 */
namespace Shared.Data.Entities;

public class ProductionRunSupplyStatus : BaseEntity
{
}
