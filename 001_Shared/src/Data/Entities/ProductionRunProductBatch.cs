/*
 * Entity with no members of its own, listed under ProductionRunProduct.
 */
namespace Shared.Data.Entities;

public class ProductionRunProductBatch : BaseEntity
{
}
