/*
 * Client-side access to production batches through the API client's hub. Lookups and filtered
 * listings are forwarded unchanged. The save method checks whether the batch has an Id before
 * calling the hub, then raises a created or an updated event for the returned batch. No delete
 * method is defined here.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductionBatchService : IProductionBatchService
{
	private readonly IApiClient _apiClient;
	private readonly IEntityEventStore _entityEventStore;

	public ApiProductionBatchService(IApiClient apiCLient, IEntityEventStore entityEventStore)
	{
		_apiClient = apiCLient;
		_entityEventStore = entityEventStore;
	}

	public async Task<ProductionBatch> FindByIdAsync(Guid productionBatchId, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductionBatch_FindByIdAsync(productionBatchId, includes);
	}

	public async Task<List<ProductionBatch>> GetAllAsync(ProductionBatchFilter? filter = null,
		string[]? includes = null, bool includeDeleted = false)
	{
		return await _apiClient.Hub.ProductionBatch_GetAllAsync(filter, includes, includeDeleted);
	}

	public async Task<ProductionBatch> SaveAsync(ProductionBatch productionBatch)
	{
		// Captured before saving, so a batch with Id null counts as new and raises
		// EntityCreatedEvent, whatever the hub's result holds.
		var isNew = !productionBatch.Id.HasValue;
		var result = await _apiClient.Hub.ProductionBatch_SaveAsync(productionBatch);

		if (isNew)
		{
			await _entityEventStore.Raise(new EntityCreatedEvent<ProductionBatch>(result));
		}
		else
		{
			await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionBatch>(result));
		}

		return result;
	}
}
