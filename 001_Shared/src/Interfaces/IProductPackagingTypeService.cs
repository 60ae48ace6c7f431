/*
 * Service contract for product packaging types. It finds one by id, lists all of them or those
 * changed since a given time, and returns a page for a page number and size with optional search
 * text. Under an optional list of order criteria it gives the first and last records, and the
 * record after or before a given id. It saves and deletes records too.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductPackagingTypeService
{
    Task<ProductPackagingType?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<ProductPackagingType>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<ProductPackagingType>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    Task<PaginatedResult<ProductPackagingType>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
    Task<ProductPackagingType?> GetFirstAsync(List<OrderCriterion<ProductPackagingType>>? orderCriteria = null, string[]? includes = null);
    Task<ProductPackagingType?> GetLastAsync(List<OrderCriterion<ProductPackagingType>>? orderCriteria = null, string[]? includes = null);
    Task<ProductPackagingType?> GetNextAsync(Guid currentId, List<OrderCriterion<ProductPackagingType>>? orderCriteria = null, string[]? includes = null);
    Task<ProductPackagingType?> GetPreviousAsync(Guid currentId, List<OrderCriterion<ProductPackagingType>>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// A single SaveAsync stands where the mapping services have separate add and update methods.
    /// </summary>
    Task<ProductPackagingType> SaveAsync(ProductPackagingType productPackagingType);
    Task<bool> DeleteAsync(ProductPackagingType productPackagingType);
}
