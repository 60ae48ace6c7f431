/*
 * Filter type passed to production batch queries; it declares no properties.
 */
namespace Shared.Data.Filters;

public class ProductionBatchFilter
{
}
