/*
 * Forwards every product packaging GetAll request straight to the API hub with no caching, passing
 * the include paths and the deleted-rows flag through unchanged.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductPackagingService : IProductPackagingService
{
    private readonly IApiClient _apiClient;

    public ApiProductPackagingService(IApiClient apiCLient)
    {
        _apiClient = apiCLient;
    }

    public async Task<List<ProductPackaging>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.ProductPackaging_GetAllAsync(includes, includeDeleted);
    }
}
