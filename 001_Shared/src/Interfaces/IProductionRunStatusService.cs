using Shared.Data.Entities;

namespace Shared.Interfaces;

/// <summary>
/// Service contract that lists production run statuses, optionally including deleted ones.
/// </summary>
public interface IProductionRunStatusService
{
    Task<List<ProductionRunStatus>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
