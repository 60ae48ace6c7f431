/*
 * Client-side access to product handling unit type mappings, built on the API client's hub and the
 * shared entity event store. Every read, including the paginated query, passes its arguments
 * straight to the matching hub call and returns the hub's result unchanged. Writes first await the
 * hub, then announce the change through the event store, so an exception from the hub stops the
 * event from being raised. Add and update announce the entity the hub returned. Delete announces
 * the argument it was given, and only when the hub returns true.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductHandlingUnitTypeMappingService : IProductHandlingUnitTypeMappingService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiProductHandlingUnitTypeMappingService(IApiClient apiCLient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiCLient;
        _entityEventStore = entityEventStore;
    }

    public async Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.ProductHandlingUnitTypeMapping_GetAllAsync(filter, includes, includeDeleted);
    }

    /// <summary>
    /// Page number, page size and the optional search text go to the hub unchanged; how pages are
    /// numbered and how search is matched is decided on the hub side.
    /// </summary>
    public async Task<PaginatedResult<ProductHandlingUnitTypeMapping>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
    {
        return await _apiClient.Hub.ProductHandlingUnitTypeMapping_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    public async Task<List<ProductHandlingUnitTypeMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    public async Task<ProductHandlingUnitTypeMapping?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.ProductHandlingUnitTypeMapping_FindByIdAsync(id, includes);
    }

    public async Task<ProductHandlingUnitTypeMapping> AddAsync(ProductHandlingUnitTypeMapping productProductHandlingUnitTypeMappingMapping)
    {
        // The created event is raised with the hub's returned entity, which is also what the
        // caller gets back.
        var e = await _apiClient.Hub.ProductHandlingUnitTypeMapping_AddAsync(productProductHandlingUnitTypeMappingMapping);
        await _entityEventStore.Raise(new EntityCreatedEvent<ProductHandlingUnitTypeMapping>(e));
        return e;
    }

    public async Task<ProductHandlingUnitTypeMapping> UpdateAsync(ProductHandlingUnitTypeMapping productProductHandlingUnitTypeMappingMapping)
    {
        var e = await _apiClient.Hub.ProductHandlingUnitTypeMapping_UpdateAsync(productProductHandlingUnitTypeMappingMapping);
        // Same order as AddAsync: hub update first, then an updated event carrying the hub's
        // result.
        await _entityEventStore.Raise(new EntityUpdatedEvent<ProductHandlingUnitTypeMapping>(e));
        return e;
    }

    public async Task<bool> DeleteAsync(ProductHandlingUnitTypeMapping productProductHandlingUnitTypeMappingMapping)
    {
        var e = await _apiClient.Hub.ProductHandlingUnitTypeMapping_DeleteAsync(productProductHandlingUnitTypeMappingMapping);
        // No event on a false result; on true the deleted event carries the caller's own instance,
        // because the hub returns only a success flag.
        if (e) await _entityEventStore.Raise(new EntityDeletedEvent<ProductHandlingUnitTypeMapping>(productProductHandlingUnitTypeMappingMapping));
        return e;
    }
}
