/*
 * Filter type passed to handling unit type mapping queries; it declares no properties.
 */
namespace Shared.Data.Filters;

public class ProductHandlingUnitTypeMappingFilter
{
}
