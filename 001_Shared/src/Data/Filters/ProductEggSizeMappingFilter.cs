/*
 * Filter type passed to ProductEggSizeMapping queries; it declares no properties.
 */
namespace Shared.Data.Filters;

public class ProductEggSizeMappingFilter
{
}
