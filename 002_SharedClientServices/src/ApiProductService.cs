/*
 * Client product service: GetAllAsync passes the filter, includes and includeDeleted flag straight
 * to the hub's Product_GetAllAsync and returns its list.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductService : IProductService
{
    private readonly IApiClient _apiClient;

    public ApiProductService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<List<Product>> GetAllAsync(ProductFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Product_GetAllAsync(filter, includes, includeDeleted);
    }
}
