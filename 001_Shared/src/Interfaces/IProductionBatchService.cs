/*
 * Contract to find a batch by id, list batches with an optional filter and includes, and save one.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface IProductionBatchService
{
    Task<ProductionBatch> FindByIdAsync(Guid productionBatchId, string[]? includes = null);
    Task<List<ProductionBatch>> GetAllAsync(ProductionBatchFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    Task<ProductionBatch> SaveAsync(ProductionBatch productionBatch);
}
