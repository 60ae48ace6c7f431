using Shared.Data.Entities;

namespace Shared.Interfaces;

/// <summary>
/// Service contract that lists production run supply statuses, optionally including deleted ones.
/// </summary>
public interface IProductionRunSupplyStatusService
{
    Task<List<ProductionRunSupplyStatus>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
