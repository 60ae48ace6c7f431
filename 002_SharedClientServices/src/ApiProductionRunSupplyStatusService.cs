/*
 * Supplies production run supply statuses through the shared service cache, querying the API hub
 * only to build an entry that the cache lacks for this combination of arguments.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductionRunSupplyStatusService : IProductionRunSupplyStatusService
{
	private readonly IApiClient _apiClient;
	private readonly IServiceCache _cache;

	public ApiProductionRunSupplyStatusService(IApiClient apiCLient, IServiceCache cache)
	{
		_apiClient = apiCLient;
		_cache = cache;
	}

	public async Task<List<ProductionRunSupplyStatus>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
	{
		// The cached list is copied here, so edits by one caller cannot alter what later callers
		// receive.
		return (await GetAllCachedAsync(includes, includeDeleted)).ToList();
	}

	private async Task<List<ProductionRunSupplyStatus>> GetAllCachedAsync(string[]? includes = null, bool includeDeleted = false)
	{
		// The key combines the operation name, includes and includeDeleted, so each distinct
		// argument set has its own entry.
		var cacheKey = _cache.BuildCacheKey<ProductionRunSupplyStatus>("GetAll", includes, includeDeleted);
		return await _cache.GetOrCreateAsync(cacheKey, null, async _ =>
			await _apiClient.Hub.ProductionRunSupplyStatus_GetAllAsync(includes, includeDeleted).ConfigureAwait(false) ??
			new List<ProductionRunSupplyStatus>()).ConfigureAwait(false);
	}
}
