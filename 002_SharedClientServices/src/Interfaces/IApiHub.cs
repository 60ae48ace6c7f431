/*
 * Hub methods are named by entity and operation, such as ProductionRun_SaveAsync, and fall into
 * families: listing with includes and an includeDeleted flag, listing by a DateTime, finding by
 * id, add and update or a single save, delete answering a bool, pages of a given number and size
 * with a search string, and first, last, next and previous lookups driven by order criteria. The
 * includes argument is a string array throughout.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;

namespace Shared.Client.Interfaces;

/// <summary>
/// The remote server's hub methods that the client services call.
/// </summary>
public interface IApiHub
{
    /// <summary>
    /// Takes a required filter, unlike the product listings whose filter is nullable.
    /// </summary>
    Task<List<StockLevel>> Inventory_GetStockLevelsAsync(InventoryFilter filter);

    Task<List<Product>> Product_GetAllAsync(ProductFilter? filter, string[]? includes, bool includeDeleted);

    Task<List<ProductType>> ProductType_GetAllAsync(string[]? includes, bool includeDeleted);

    /// <summary>
    /// ProductEggSizeMapping has separate add and update methods rather than one save, and a lookup
    /// of all mappings for a product id.
    /// </summary>
    Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetAllAsync(ProductEggSizeMappingFilter? filter, string[]? includes, bool includeDeleted);
    /// <summary>
    /// GetUpdatedSince methods take a DateTime alongside includes and includeDeleted.
    /// </summary>
    Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes, bool includeDeleted);
    Task<ProductEggSizeMapping?> ProductEggSizeMapping_FindByIdAsync(Guid id, string[]? includes);
    Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetByProductIdAsync(Guid productId, string[]? includes);
    Task<ProductEggSizeMapping> ProductEggSizeMapping_AddAsync(ProductEggSizeMapping productEggSizeMapping);
    Task<ProductEggSizeMapping> ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping productEggSizeMapping);
    Task<bool> ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping productEggSizeMapping);

    Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter, string[]? includes, bool includeDeleted);
    /// <summary>
    /// PaginatedResult holds one page; pageNumber and pageSize pick the page and search may be
    /// null.
    /// </summary>
    Task<PaginatedResult<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetPaginatedAsync(int pageNumber, int pageSize, string? search, string[]? includes);
    Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes, bool includeDeleted);
    Task<ProductHandlingUnitTypeMapping?> ProductHandlingUnitTypeMapping_FindByIdAsync(Guid id, string[]? includes);
    Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_AddAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
    Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_UpdateAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
    Task<bool> ProductHandlingUnitTypeMapping_DeleteAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);

    /// <summary>
    /// Product packagings can only be listed here, with no filter.
    /// </summary>
    Task<List<ProductPackaging>> ProductPackaging_GetAllAsync(string[]? includes, bool includeDeleted);

    Task<ProductPackagingType?> ProductPackagingType_FindByIdAsync(Guid id, string[]? includes);
    Task<List<ProductPackagingType>> ProductPackagingType_GetAllAsync(string[]? includes, bool includeDeleted);
    Task<List<ProductPackagingType>> ProductPackagingType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes, bool includeDeleted);
    Task<PaginatedResult<ProductPackagingType>> ProductPackagingType_GetPaginatedAsync(int pageNumber, int pageSize, string? search, string[]? includes);
    /// <summary>
    /// orderCriteria is a nullable list of OrderCriterion, each a key selector with a
    /// SortDirection.
    /// </summary>
    Task<ProductPackagingType?> ProductPackagingType_GetFirstAsync(List<OrderCriterion<ProductPackagingType>>? orderCriteria, string[]? includes);
    Task<ProductPackagingType?> ProductPackagingType_GetLastAsync(List<OrderCriterion<ProductPackagingType>>? orderCriteria, string[]? includes);
    /// <summary>
    /// Next and previous also take a currentId beside the criteria.
    /// </summary>
    Task<ProductPackagingType?> ProductPackagingType_GetNextAsync(Guid currentId, List<OrderCriterion<ProductPackagingType>>? orderCriteria, string[]? includes);
    Task<ProductPackagingType?> ProductPackagingType_GetPreviousAsync(Guid currentId, List<OrderCriterion<ProductPackagingType>>? orderCriteria, string[]? includes);
    /// <summary>
    /// Product packaging types use one SaveAsync instead of separate add and update.
    /// </summary>
    Task<ProductPackagingType> ProductPackagingType_SaveAsync(ProductPackagingType productPackagingType);
    Task<bool> ProductPackagingType_DeleteAsync(ProductPackagingType productPackagingType);

    /// <summary>
    /// Unlike the other FindById methods here, this one's result type is not nullable.
    /// </summary>
    Task<ProductionBatch> ProductionBatch_FindByIdAsync(Guid productionBatchId, string[]? includes);
    Task<List<ProductionBatch>> ProductionBatch_GetAllAsync(ProductionBatchFilter? filter, string[]? includes, bool includeDeleted);
    Task<ProductionBatch> ProductionBatch_SaveAsync(ProductionBatch productionBatch);

    Task<ProductionRun?> ProductionRun_FindByIdAsync(Guid id, string[]? includes);
    /// <summary>
    /// Keyed by egg grader id, not run id.
    /// </summary>
    Task<ProductionRun?> ProductionRun_FindUnfinishedAsync(Guid eggGraderId, string[]? includes);
    Task<List<ProductionRun>> ProductionRun_GetAllAsync(string[]? includes, bool includeDeleted);
    Task<List<ProductionRun>> ProductionRun_GetUnfinishedAsync(string[]? includes);
    Task<ProductionRun> ProductionRun_SaveAsync(ProductionRun productionRun);
    Task<bool> ProductionRun_DeleteAsync(ProductionRun productionRun);
    /// <summary>
    /// Both increments address the product by egg grader id and GTIN; the quantity increment also
    /// carries an isManual flag.
    /// </summary>
    Task<ProductionRun?> ProductionRun_IncrementProductionRunProductReportedQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin);
    Task<ProductionRun?> ProductionRun_IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin, bool isManual);
    /// <summary>
    /// The batch operations name the run and the batch; the supply batch confirmation also names
    /// the supply batch and passes cracked and dirty quantities.
    /// </summary>
    Task<ProductionRun?> ProductionRun_SetBatchAwaitingConfirmationAsync(Guid productionRunId, Guid productionBatchId, bool value);
    Task<ProductionRun?> ProductionRun_ConfirmBatchFinishedProductsAsync(Guid productionRunId, Guid productionBatchId);
    Task<ProductionRun?> ProductionRun_ConfirmBatchByproductsAsync(Guid productionRunId, Guid productionBatchId);
    Task<ProductionRun?> ProductionRun_ConfirmSupplyBatchAsync(Guid productionRunId, Guid productionBatchId, Guid productionRunSupplyBatchId, decimal crackedQuantity, decimal dirtyQuantity);

    /// <summary>
    /// Lookup lists of statuses and states, each with includes and the includeDeleted flag.
    /// </summary>
    Task<List<ProductionRunStatus>> ProductionRunStatus_GetAllAsync(string[]? includes, bool includeDeleted);
    Task<List<ProductionRunSupplyStatus>> ProductionRunSupplyStatus_GetAllAsync(string[]? includes, bool includeDeleted);
    Task<List<ProductionState>> ProductionState_GetAllAsync(string[]? includes, bool includeDeleted);
}
