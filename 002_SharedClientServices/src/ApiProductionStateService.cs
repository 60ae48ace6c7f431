/*
 * Loads production states through the shared service cache, keyed by operation, include paths and
 * deleted flag, and falls back to an API hub call when the key is absent.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductionStateService : IProductionStateService
{
    private readonly IApiClient _apiClient;
    private readonly IServiceCache _cache;

    public ApiProductionStateService(IApiClient apiCLient, IServiceCache cache)
    {
        _apiClient = apiCLient;
        _cache = cache;
    }

    public async Task<List<ProductionState>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        // Copying with ToList means caller changes never reach the cached list.
        return (await GetAllCachedAsync(includes, includeDeleted)).ToList();
    }

    private async Task<List<ProductionState>> GetAllCachedAsync(string[]? includes = null, bool includeDeleted = false)
    {
        var cacheKey = _cache.BuildCacheKey<ProductionState>("GetAll", includes, includeDeleted);
        // A null from the hub is replaced by an empty list before the cache stores it.
        return await _cache.GetOrCreateAsync(cacheKey, null, async _ =>
            await _apiClient.Hub.ProductionState_GetAllAsync(includes, includeDeleted).ConfigureAwait(false) ??
            new List<ProductionState>()).ConfigureAwait(false);
    }
}
