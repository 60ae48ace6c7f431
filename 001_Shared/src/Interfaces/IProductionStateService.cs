using Shared.Data.Entities;

namespace Shared.Interfaces;

/// <summary>
/// Service contract that lists production states, optionally including deleted ones.
/// </summary>
public interface IProductionStateService
{
    Task<List<ProductionState>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
