/*
 * Client-side access to product egg size mappings: each method forwards its arguments to the
 * matching call on the API client's hub and returns what the hub returns. The read methods only
 * pass arguments through. The add, update and delete methods also raise an entity event on the
 * shared event store, after the hub call has completed. Add and update raise events carrying the
 * entity the hub returned. Delete raises its event with the caller's own instance, and only when
 * the hub reports success.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductEggSizeMappingService : IProductEggSizeMappingService
{
    private readonly IApiClient _apiClient;
    private IEntityEventStore _entityEventStore;

    public ApiProductEggSizeMappingService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.ProductEggSizeMapping_GetAllAsync(filter, includes, includeDeleted);
    }

    public async Task<List<ProductEggSizeMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.ProductEggSizeMapping_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    public async Task<ProductEggSizeMapping?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.ProductEggSizeMapping_FindByIdAsync(id, includes);
    }

    public async Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[]? includes = null)
    {
        return await _apiClient.Hub.ProductEggSizeMapping_GetByProductIdAsync(productId, includes);
    }

    public async Task<ProductEggSizeMapping> AddAsync(ProductEggSizeMapping ProductEggSizeMapping)
    {
        var result = await _apiClient.Hub.ProductEggSizeMapping_AddAsync(ProductEggSizeMapping);
        // The event wraps the hub's returned entity, not the argument, so subscribers see the
        // object the hub sent back.
        await _entityEventStore.Raise(new EntityCreatedEvent<ProductEggSizeMapping>(result));
        return result;
    }

    public async Task<ProductEggSizeMapping> UpdateAsync(ProductEggSizeMapping ProductEggSizeMapping)
    {
        // The hub's result is awaited before the event is raised, so an exception from the hub
        // means no update event fires.
        var result = await _apiClient.Hub.ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping);
        await _entityEventStore.Raise(new EntityUpdatedEvent<ProductEggSizeMapping>(result));
        return result;
    }

    public async Task<bool> DeleteAsync(ProductEggSizeMapping ProductEggSizeMapping)
    {
        var result = await _apiClient.Hub.ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping);
        // The hub returns only a flag, so the event carries the instance the caller passed in; a
        // false result raises nothing and is returned as-is.
        if (result) await _entityEventStore.Raise(new EntityDeletedEvent<ProductEggSizeMapping>(ProductEggSizeMapping));
        return result;
    }
}
