/*
 * Product query filter: product type ids, an egg grade and a production system, each of them
 * optional.
 */
namespace Shared.Data.Filters;

public class ProductFilter
{
    public List<Guid>? ProductTypeIds { get; set; }
    public Guid? EggGradeId { get; set; }
    public Guid? EggProductionSystemId { get; set; }
}
