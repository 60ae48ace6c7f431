/*
 * Client product type service that hands includes and includeDeleted to the hub's
 * ProductType_GetAllAsync and returns the list it yields.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductTypeService : IProductTypeService
{
    private readonly IApiClient _apiClient;

    public ApiProductTypeService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<List<ProductType>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.ProductType_GetAllAsync(includes, includeDeleted);
    }
}
