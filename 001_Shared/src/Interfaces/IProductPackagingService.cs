/*
 * Service contract that lists product packagings, optionally including deleted ones.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductPackagingService
{
    Task<List<ProductPackaging>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
