/*
 * Memoises async lookups over an IMemoryCache: callers build a key from the result type and the
 * request's shape, then pass it with a factory that runs only when the key is absent.
 */
using Microsoft.Extensions.Caching.Memory;
using Shared.Client.Interfaces;

namespace Shared.Client.Services;

/// <summary>
/// Service cache over an in-memory cache.
/// </summary>
public class ServiceCache : IServiceCache
{
    private readonly IMemoryCache _memoryCache;

    public ServiceCache(IMemoryCache memoryCache)
    {
        _memoryCache = memoryCache;
    }

    public string BuildCacheKey<T>(string operation, string[]? includes, bool includeDeleted)
    {
        // For T of string, operation "GetAll", no includes and false, the key is
        // "System.String:GetAll::False".
        return $"{typeof(T).FullName}:{operation}:{string.Join(',', includes ?? [])}:{includeDeleted}";
    }

    public async Task<T> GetOrCreateAsync<T>(string key, MemoryCacheEntryOptions? options, Func<ICacheEntry, Task<T>> factory)
    {
        return (await _memoryCache.GetOrCreateAsync(key, entry =>
        {
            if (options != null)
            {
                entry.SetOptions(options);
            }

            return factory(entry);
        }))!;
    }
}
