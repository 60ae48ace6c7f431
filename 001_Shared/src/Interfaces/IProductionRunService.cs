/*
 * Contract for production runs: find, list, save and delete, plus operations addressed by egg
 * grader and GTIN or by run and batch ids that return a nullable run.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductionRunService
{
    Task<ProductionRun?> FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Takes an egg grader id rather than a run id; the hub's matching method is
    /// ProductionRun_FindUnfinishedAsync.
    /// </summary>
    Task<ProductionRun?> FindUnfinishedByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
    Task<List<ProductionRun>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<ProductionRun>> GetUnfinishedAsync(string[]? includes = null);
    Task<ProductionRun> SaveAsync(ProductionRun productionRun);
    Task<bool> DeleteAsync(ProductionRun productionRun);
    Task<ProductionRun?> IncrementProductionRunProductReportedQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin);
    Task<ProductionRun?> IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin, bool isManual);
    Task<ProductionRun?> SetBatchAwaitingConfirmationAsync(Guid productionRunId, Guid productionBatchId, bool value);
    Task<ProductionRun?> ConfirmBatchFinishedProductsAsync(Guid productionRunId, Guid productionBatchId);
    Task<ProductionRun?> ConfirmBatchByproductsAsync(Guid productionRunId, Guid productionBatchId);
    /// <summary>
    /// The only member taking quantities: cracked and dirty amounts for one supply batch of a batch
    /// in a run.
    /// </summary>
    Task<ProductionRun?> ConfirmSupplyBatchAsync(Guid productionRunId, Guid productionBatchId, Guid productionRunSupplyBatchId, decimal crackedQuantity, decimal dirtyQuantity);
}
