// Stands in for the remote server's hub: an in-memory server that keeps the rows it is given
// and does the hub's work on them. Includes are ignored, as the objects it holds are already linked.
using System.Reflection;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;

namespace Stubs;

public class ApiHubStub : IApiHub
{
    private readonly List<BaseEntity> _rows = new();
    private readonly List<StockLevel> _stockLevels = new();

    /// <summary>Puts rows in the server's data.</summary>
    public void Seed(params BaseEntity[] rows)
    {
        foreach (var row in rows) Save(row);
    }

    /// <summary>Puts stock levels in the server's inventory.</summary>
    public void Seed(params StockLevel[] stockLevels) => _stockLevels.AddRange(stockLevels);

    private List<T> All<T>(bool includeDeleted = false) where T : BaseEntity =>
        _rows.OfType<T>().Where(r => includeDeleted || !r.IsDeleted).ToList();

    private T? Find<T>(Guid? id) where T : BaseEntity => All<T>().FirstOrDefault(r => r.Id == id);

    private T Save<T>(T entity) where T : BaseEntity
    {
        entity.Id ??= Guid.NewGuid();
        entity.UpdatedAt = DateTime.UtcNow;
        var index = _rows.FindIndex(r => r.Id == entity.Id);
        if (index < 0) _rows.Add(entity);
        else _rows[index] = entity;
        return entity;
    }

    // As over the wire, a new entity comes back as the server's own row: the caller's object keeps no id
    private T Create<T>(T entity) where T : BaseEntity =>
        Save(entity.Id == null ? (T)typeof(object).GetMethod(nameof(MemberwiseClone), BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(entity, null)! : entity);

    private bool Delete<T>(T entity) where T : BaseEntity
    {
        var row = Find<T>(entity.Id);
        if (row == null) return false;

        row.IsDeleted = true;
        row.UpdatedAt = DateTime.UtcNow;
        return true;
    }

    private List<T> UpdatedSince<T>(DateTime dateTime, bool includeDeleted) where T : BaseEntity =>
        All<T>(includeDeleted).Where(r => r.UpdatedAt >= dateTime).ToList();

    private PaginatedResult<T> Paginate<T>(int pageNumber, int pageSize, string? search, Func<T, string?[]> searched) where T : BaseEntity
    {
        var found = All<T>().Where(r => string.IsNullOrWhiteSpace(search) ||
            searched(r).Any(text => text?.Contains(search, StringComparison.OrdinalIgnoreCase) == true)).ToList();

        return new PaginatedResult<T>
        {
            Items = found.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList(),
            TotalItems = found.Count,
            PageSize = pageSize,
            TotalPages = (found.Count + pageSize - 1) / pageSize,
            CurrentPage = pageNumber,
        };
    }

    private List<T> Ordered<T>(List<OrderCriterion<T>>? orderCriteria) where T : BaseEntity
    {
        IEnumerable<T> rows = All<T>();
        IOrderedEnumerable<T>? ordered = null;

        foreach (var criterion in orderCriteria ?? [])
        {
            var key = criterion.KeySelector.Compile();
            var descending = criterion.Direction == SortDirection.Descending;
            ordered = ordered == null
                ? descending ? rows.OrderByDescending(key) : rows.OrderBy(key)
                : descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key);
        }

        return (ordered ?? rows).ToList();
    }

    private T? Neighbour<T>(Guid currentId, List<OrderCriterion<T>>? orderCriteria, int step) where T : BaseEntity
    {
        var rows = Ordered(orderCriteria);
        var index = rows.FindIndex(r => r.Id == currentId);
        return index < 0 ? null : rows.ElementAtOrDefault(index + step);
    }

    private static bool IsUnfinished(ProductionRun productionRun) => productionRun.ProductionRunStatus?.Code != "finished";

    private ProductionRun? FindUnfinished(Guid eggGraderId) =>
        All<ProductionRun>().FirstOrDefault(r => r.EggGrader?.Id == eggGraderId && IsUnfinished(r));

    private ProductionRun? IncrementByGtin(Guid eggGraderId, string gtin, Action<ProductionRunProduct> increment)
    {
        var productionRun = FindUnfinished(eggGraderId);
        var productionRunProduct = productionRun?.ProductionRunProducts?.FirstOrDefault(p => p.ProductPackaging?.Gtin == gtin);
        if (productionRun == null || productionRunProduct == null) return null;

        increment(productionRunProduct);
        return Save(productionRun);
    }

    private ProductionRun? ChangeBatch(Guid productionRunId, Guid productionBatchId, Func<ProductionBatch, bool> change)
    {
        var productionRun = Find<ProductionRun>(productionRunId);
        var productionBatch = productionRun?.ProductionBatches?.FirstOrDefault(b => b.Id == productionBatchId);
        if (productionRun == null || productionBatch == null || !change(productionBatch)) return null;

        return Save(productionRun);
    }

    public Task<List<StockLevel>> Inventory_GetStockLevelsAsync(InventoryFilter filter) =>
        Task.FromResult(_stockLevels.Where(s => filter.LocationId == null || s.LocationId == filter.LocationId).ToList());

    public Task<List<Product>> Product_GetAllAsync(ProductFilter? filter, string[]? includes, bool includeDeleted) =>
        Task.FromResult(All<Product>(includeDeleted).Where(p =>
            (filter?.ProductTypeIds == null || filter.ProductTypeIds.Contains(p.ProductType?.Id ?? Guid.Empty)) &&
            (filter?.EggGradeId == null || p.EggGrade?.Id == filter.EggGradeId) &&
            (filter?.EggProductionSystemId == null || p.EggProductionSystem?.Id == filter.EggProductionSystemId)).ToList());

    public Task<List<ProductType>> ProductType_GetAllAsync(string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductType>(includeDeleted));

    public Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetAllAsync(ProductEggSizeMappingFilter? filter, string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductEggSizeMapping>(includeDeleted));
    public Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes, bool includeDeleted) => Task.FromResult(UpdatedSince<ProductEggSizeMapping>(dateTime, includeDeleted));
    public Task<ProductEggSizeMapping?> ProductEggSizeMapping_FindByIdAsync(Guid id, string[]? includes) => Task.FromResult(Find<ProductEggSizeMapping>(id));
    public Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetByProductIdAsync(Guid productId, string[]? includes) => Task.FromResult(All<ProductEggSizeMapping>().Where(m => m.ProductId == productId).ToList());
    public Task<ProductEggSizeMapping> ProductEggSizeMapping_AddAsync(ProductEggSizeMapping productEggSizeMapping) => Task.FromResult(Create(productEggSizeMapping));
    public Task<ProductEggSizeMapping> ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping productEggSizeMapping) => Task.FromResult(Save(productEggSizeMapping));
    public Task<bool> ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping productEggSizeMapping) => Task.FromResult(Delete(productEggSizeMapping));

    public Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter, string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductHandlingUnitTypeMapping>(includeDeleted));
    public Task<PaginatedResult<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetPaginatedAsync(int pageNumber, int pageSize, string? search, string[]? includes) => Task.FromResult(Paginate<ProductHandlingUnitTypeMapping>(pageNumber, pageSize, search, m => [m.Product?.Name]));
    public Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes, bool includeDeleted) => Task.FromResult(UpdatedSince<ProductHandlingUnitTypeMapping>(dateTime, includeDeleted));
    public Task<ProductHandlingUnitTypeMapping?> ProductHandlingUnitTypeMapping_FindByIdAsync(Guid id, string[]? includes) => Task.FromResult(Find<ProductHandlingUnitTypeMapping>(id));
    public Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_AddAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping) => Task.FromResult(Create(productHandlingUnitTypeMapping));
    public Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_UpdateAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping) => Task.FromResult(Save(productHandlingUnitTypeMapping));
    public Task<bool> ProductHandlingUnitTypeMapping_DeleteAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping) => Task.FromResult(Delete(productHandlingUnitTypeMapping));

    public Task<List<ProductPackaging>> ProductPackaging_GetAllAsync(string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductPackaging>(includeDeleted));

    public Task<ProductPackagingType?> ProductPackagingType_FindByIdAsync(Guid id, string[]? includes) => Task.FromResult(Find<ProductPackagingType>(id));
    public Task<List<ProductPackagingType>> ProductPackagingType_GetAllAsync(string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductPackagingType>(includeDeleted));
    public Task<List<ProductPackagingType>> ProductPackagingType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes, bool includeDeleted) => Task.FromResult(UpdatedSince<ProductPackagingType>(dateTime, includeDeleted));
    public Task<PaginatedResult<ProductPackagingType>> ProductPackagingType_GetPaginatedAsync(int pageNumber, int pageSize, string? search, string[]? includes) => Task.FromResult(Paginate<ProductPackagingType>(pageNumber, pageSize, search, t => [t.Code, t.Name]));
    public Task<ProductPackagingType?> ProductPackagingType_GetFirstAsync(List<OrderCriterion<ProductPackagingType>>? orderCriteria, string[]? includes) => Task.FromResult(Ordered(orderCriteria).FirstOrDefault());
    public Task<ProductPackagingType?> ProductPackagingType_GetLastAsync(List<OrderCriterion<ProductPackagingType>>? orderCriteria, string[]? includes) => Task.FromResult(Ordered(orderCriteria).LastOrDefault());
    public Task<ProductPackagingType?> ProductPackagingType_GetNextAsync(Guid currentId, List<OrderCriterion<ProductPackagingType>>? orderCriteria, string[]? includes) => Task.FromResult(Neighbour(currentId, orderCriteria, 1));
    public Task<ProductPackagingType?> ProductPackagingType_GetPreviousAsync(Guid currentId, List<OrderCriterion<ProductPackagingType>>? orderCriteria, string[]? includes) => Task.FromResult(Neighbour(currentId, orderCriteria, -1));
    public Task<ProductPackagingType> ProductPackagingType_SaveAsync(ProductPackagingType productPackagingType) => Task.FromResult(Create(productPackagingType));
    public Task<bool> ProductPackagingType_DeleteAsync(ProductPackagingType productPackagingType) => Task.FromResult(Delete(productPackagingType));

    public Task<ProductionBatch> ProductionBatch_FindByIdAsync(Guid productionBatchId, string[]? includes) => Task.FromResult(Find<ProductionBatch>(productionBatchId)!);
    public Task<List<ProductionBatch>> ProductionBatch_GetAllAsync(ProductionBatchFilter? filter, string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductionBatch>(includeDeleted));
    public Task<ProductionBatch> ProductionBatch_SaveAsync(ProductionBatch productionBatch) => Task.FromResult(Create(productionBatch));

    public Task<ProductionRun?> ProductionRun_FindByIdAsync(Guid id, string[]? includes) => Task.FromResult(Find<ProductionRun>(id));
    public Task<ProductionRun?> ProductionRun_FindUnfinishedAsync(Guid eggGraderId, string[]? includes) => Task.FromResult(FindUnfinished(eggGraderId));
    public Task<List<ProductionRun>> ProductionRun_GetAllAsync(string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductionRun>(includeDeleted));
    public Task<List<ProductionRun>> ProductionRun_GetUnfinishedAsync(string[]? includes) => Task.FromResult(All<ProductionRun>().Where(IsUnfinished).ToList());
    public Task<ProductionRun> ProductionRun_SaveAsync(ProductionRun productionRun) => Task.FromResult(Create(productionRun));
    public Task<bool> ProductionRun_DeleteAsync(ProductionRun productionRun) => Task.FromResult(Delete(productionRun));

    public Task<ProductionRun?> ProductionRun_IncrementProductionRunProductReportedQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin) =>
        Task.FromResult(IncrementByGtin(eggGraderId, gtin, p => p.ReportedQuantity++));

    public Task<ProductionRun?> ProductionRun_IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin, bool isManual) =>
        Task.FromResult(IncrementByGtin(eggGraderId, gtin, p => p.Quantity++));

    public Task<ProductionRun?> ProductionRun_SetBatchAwaitingConfirmationAsync(Guid productionRunId, Guid productionBatchId, bool value) =>
        Task.FromResult(ChangeBatch(productionRunId, productionBatchId, b => { b.AwaitingConfirmation = value; return true; }));

    public Task<ProductionRun?> ProductionRun_ConfirmBatchFinishedProductsAsync(Guid productionRunId, Guid productionBatchId) =>
        Task.FromResult(ChangeBatch(productionRunId, productionBatchId, b => b.FinishedProductsConfirmed = true));

    public Task<ProductionRun?> ProductionRun_ConfirmBatchByproductsAsync(Guid productionRunId, Guid productionBatchId) =>
        Task.FromResult(ChangeBatch(productionRunId, productionBatchId, b => b.ByproductsConfirmed = true));

    public Task<ProductionRun?> ProductionRun_ConfirmSupplyBatchAsync(Guid productionRunId, Guid productionBatchId, Guid productionRunSupplyBatchId, decimal crackedQuantity, decimal dirtyQuantity) =>
        Task.FromResult(ChangeBatch(productionRunId, productionBatchId, b =>
        {
            var supplyBatch = b.ProductionRunSupplyBatches?.FirstOrDefault(s => s.Id == productionRunSupplyBatchId);
            if (supplyBatch == null) return false;

            supplyBatch.CrackedQuantity = crackedQuantity;
            supplyBatch.DirtyQuantity = dirtyQuantity;
            return true;
        }));

    public Task<List<ProductionRunStatus>> ProductionRunStatus_GetAllAsync(string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductionRunStatus>(includeDeleted));
    public Task<List<ProductionRunSupplyStatus>> ProductionRunSupplyStatus_GetAllAsync(string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductionRunSupplyStatus>(includeDeleted));
    public Task<List<ProductionState>> ProductionState_GetAllAsync(string[]? includes, bool includeDeleted) => Task.FromResult(All<ProductionState>(includeDeleted));
}
