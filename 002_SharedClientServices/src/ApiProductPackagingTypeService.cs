/*
 * Client-side access to product packaging types. Lookups, full and incremental listings,
 * pagination and ordered navigation (first, last, next, previous) are all passed straight to the
 * API client's hub. Instead of separate add and update methods there is one save method, which
 * decides from the entity's Id before the hub call whether to raise a created or an updated event
 * on the shared event store. Delete raises a deleted event with the caller's instance only when
 * the hub returns true. Each event is raised after the hub call has finished, so a failing call
 * raises none.
 */
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductPackagingTypeService : IProductPackagingTypeService
{
	private readonly IApiClient _apiClient;
	private readonly IEntityEventStore _entityEventStore;

	public ApiProductPackagingTypeService(IApiClient apiCLient, IEntityEventStore entityEventStore)
	{
		_apiClient = apiCLient;
		_entityEventStore = entityEventStore;
	}

	public async Task<ProductPackagingType?> FindByIdAsync(Guid id, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductPackagingType_FindByIdAsync(id, includes);
	}

	public async Task<List<ProductPackagingType>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
	{
		return await _apiClient.Hub.ProductPackagingType_GetAllAsync(includes, includeDeleted);
	}

	public async Task<List<ProductPackagingType>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null,
		bool includeDeleted = false)
	{
		return await _apiClient.Hub.ProductPackagingType_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
	}

	public async Task<PaginatedResult<ProductPackagingType>> GetPaginatedAsync(int pageNumber, int pageSize,
		string? search = null, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductPackagingType_GetPaginatedAsync(pageNumber, pageSize, search, includes);
	}

	/// <summary>
	/// The ordering criteria decide which record counts as first; a null list is passed on as null,
	/// leaving the default order to the hub.
	/// </summary>
	public async Task<ProductPackagingType?> GetFirstAsync(List<OrderCriterion<ProductPackagingType>>? orderCriteria = null, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductPackagingType_GetFirstAsync(orderCriteria, includes);
	}

	public async Task<ProductPackagingType?> GetLastAsync(List<OrderCriterion<ProductPackagingType>>? orderCriteria = null, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductPackagingType_GetLastAsync(orderCriteria, includes);
	}

	/// <summary>
	/// The record to move from is identified by currentId, and the same ordering criteria should be
	/// used as for GetFirstAsync and GetLastAsync so the steps stay in one sequence; what comes
	/// back at either end is up to the hub.
	/// </summary>
	public async Task<ProductPackagingType?> GetNextAsync(Guid currentId, List<OrderCriterion<ProductPackagingType>>? orderCriteria = null, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductPackagingType_GetNextAsync(currentId, orderCriteria, includes);
	}

	public async Task<ProductPackagingType?> GetPreviousAsync(Guid currentId, List<OrderCriterion<ProductPackagingType>>? orderCriteria = null, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductPackagingType_GetPreviousAsync(currentId, orderCriteria, includes);
	}

	public async Task<ProductPackagingType> SaveAsync(ProductPackagingType productPackagingType)
	{
		// Read before the hub call, so the event type depends on the entity as the caller sent it.
		// For example, Id null gives EntityCreatedEvent even if the returned entity has an Id,
		// while any Id value gives EntityUpdatedEvent.
		var isNew = !productPackagingType.Id.HasValue;
		var result = await _apiClient.Hub.ProductPackagingType_SaveAsync(productPackagingType);

		if (isNew)
		{
			await _entityEventStore.Raise(new EntityCreatedEvent<ProductPackagingType>(result));
		}
		else
		{
			await _entityEventStore.Raise(new EntityUpdatedEvent<ProductPackagingType>(result));
		}

		return result;
	}

	public async Task<bool> DeleteAsync(ProductPackagingType productPackagingType)
	{
		var result = await _apiClient.Hub.ProductPackagingType_DeleteAsync(productPackagingType);
		// A false result raises no event and is simply returned to the caller.
		if (result) await _entityEventStore.Raise(new EntityDeletedEvent<ProductPackagingType>(productPackagingType));
		return result;
	}
}
