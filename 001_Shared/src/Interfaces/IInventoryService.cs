/*
 * Service contract that returns the stock levels matching an inventory filter.
 */
using Shared.Data.Filters;
using Shared.Data.Models;

namespace Shared.Interfaces;

public interface IInventoryService
{
    Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter filter);
}
