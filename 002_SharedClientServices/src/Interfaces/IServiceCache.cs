using Microsoft.Extensions.Caching.Memory;

namespace Shared.Client.Interfaces;

/// <summary>
/// Cache of the client services' lookups: the factory of a key runs once, later calls get its result.
/// </summary>
public interface IServiceCache
{
    string BuildCacheKey<T>(string operation, string[]? includes, bool includeDeleted);

    Task<T> GetOrCreateAsync<T>(string key, MemoryCacheEntryOptions? options, Func<ICacheEntry, Task<T>> factory);
}
