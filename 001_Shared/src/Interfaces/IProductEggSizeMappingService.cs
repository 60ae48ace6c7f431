/*
 * Service contract for product egg size mappings. It lists them with an optional filter, optional
 * includes and, on request, deleted rows, and it lists the rows changed since a given time. It
 * finds a mapping by id or lists the mappings of one product. It also adds, updates and deletes
 * mappings, and the delete reports its outcome as a bool.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface IProductEggSizeMappingService
{
    Task<List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    Task<List<ProductEggSizeMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    Task<ProductEggSizeMapping?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[]? includes = null);
    Task<ProductEggSizeMapping> AddAsync(ProductEggSizeMapping productEggSizeMapping);
    Task<ProductEggSizeMapping> UpdateAsync(ProductEggSizeMapping productEggSizeMapping);
    Task<bool> DeleteAsync(ProductEggSizeMapping productEggSizeMapping);
}
