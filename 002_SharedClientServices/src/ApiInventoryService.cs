/*
 * Client inventory service that forwards the filter to the hub's Inventory_GetStockLevelsAsync and
 * returns the stock levels it yields.
 */
using Shared.Client.Interfaces;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiInventoryService : IInventoryService
{
    private readonly IApiClient _apiClient;

    public ApiInventoryService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter filter)
    {
        return await _apiClient.Hub.Inventory_GetStockLevelsAsync(filter);
    }
}
