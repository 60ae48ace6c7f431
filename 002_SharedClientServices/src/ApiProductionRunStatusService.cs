/*
 * Serves production run statuses from a shared service cache, calling the API hub only when no
 * entry exists for the given include paths and deleted flag.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductionRunStatusService : IProductionRunStatusService
{
	private readonly IApiClient _apiClient;
	private readonly IServiceCache _cache;

	public ApiProductionRunStatusService(IApiClient apiCLient, IServiceCache cache)
	{
		_apiClient = apiCLient;
		_cache = cache;
	}

	public async Task<List<ProductionRunStatus>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
	{
		// ToList returns a copy, so callers that change the result leave the cached list
		// untouched.
		return (await GetAllCachedAsync(includes, includeDeleted)).ToList();
	}

	private async Task<List<ProductionRunStatus>> GetAllCachedAsync(string[]? includes = null, bool includeDeleted = false)
	{
		var cacheKey = _cache.BuildCacheKey<ProductionRunStatus>("GetAll", includes, includeDeleted);
		// A null hub reply becomes an empty list, which is what gets stored.
		return await _cache.GetOrCreateAsync(cacheKey, null, async _ =>
			await _apiClient.Hub.ProductionRunStatus_GetAllAsync(includes, includeDeleted).ConfigureAwait(false) ??
			new List<ProductionRunStatus>()).ConfigureAwait(false);
	}
}
