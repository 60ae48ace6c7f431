/*
 * Service contract for product handling unit type mappings. It lists them with an optional filter,
 * optionally including deleted rows. It returns one page for a page number and size, with optional
 * search text, and it lists the rows changed since a given time. It finds a mapping by id, and it
 * adds, updates and deletes mappings, the delete answering with a bool.
 */
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface IProductHandlingUnitTypeMappingService
{
    Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    Task<PaginatedResult<ProductHandlingUnitTypeMapping>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
    Task<List<ProductHandlingUnitTypeMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    Task<ProductHandlingUnitTypeMapping?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<ProductHandlingUnitTypeMapping> AddAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
    Task<ProductHandlingUnitTypeMapping> UpdateAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
    Task<bool> DeleteAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
}
