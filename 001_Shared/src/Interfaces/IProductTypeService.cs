using Shared.Data.Entities;

namespace Shared.Interfaces;

/// <summary>
/// Service contract that lists product types, optionally including deleted ones.
/// </summary>
public interface IProductTypeService
{
    Task<List<ProductType>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
