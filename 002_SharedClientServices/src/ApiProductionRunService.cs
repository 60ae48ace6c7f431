/*
 * Client-side access to production runs through the API client's hub, with change events raised on
 * the shared entity event store. Plain reads and the two quantity-increment calls only forward
 * arguments and return the hub's result, without raising any event. Save chooses a created or an
 * updated event from whether the run had an Id before the call. Delete raises a deleted event only
 * on success. The batch and supply-batch confirmation calls raise an updated event only when the
 * hub returns a run. In every case the event follows the hub call, so subscribers see state that
 * the hub has already returned.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiProductionRunService : IProductionRunService
{
	private readonly IApiClient _apiClient;
	private readonly IEntityEventStore _entityEventStore;

	public ApiProductionRunService(IApiClient apiCLient, IEntityEventStore entityEventStore)
	{
		_apiClient = apiCLient;
		_entityEventStore = entityEventStore;
	}

	public async Task<ProductionRun?> FindByIdAsync(Guid id, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductionRun_FindByIdAsync(id, includes);
	}

	/// <summary>
	/// Forwards to the hub's ProductionRun_FindUnfinishedAsync, passing the egg grader id as its
	/// first argument; a null result is returned unchanged.
	/// </summary>
	public async Task<ProductionRun?> FindUnfinishedByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null)
	{
		return await _apiClient.Hub.ProductionRun_FindUnfinishedAsync(eggGraderId, includes);
	}

	public async Task<List<ProductionRun>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
	{
		return await _apiClient.Hub.ProductionRun_GetAllAsync(includes, includeDeleted);
	}

	public async Task<List<ProductionRun>> GetUnfinishedAsync(string[]? includes = null)
	{
		return await _apiClient.Hub.ProductionRun_GetUnfinishedAsync(includes);
	}

	public async Task<ProductionRun> SaveAsync(ProductionRun productionRun)
	{
		// Checked before the hub call: a run with Id null raises EntityCreatedEvent, and one with
		// any Id raises EntityUpdatedEvent.
		var isNew = !productionRun.Id.HasValue;
		var result = await _apiClient.Hub.ProductionRun_SaveAsync(productionRun);

		if (isNew)
		{
			await _entityEventStore.Raise(new EntityCreatedEvent<ProductionRun>(result));
		}
		else
		{
			await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionRun>(result));
		}

		return result;
	}

	public async Task<bool> DeleteAsync(ProductionRun productionRun)
	{
		var success = await _apiClient.Hub.ProductionRun_DeleteAsync(productionRun);

		if (success)
		{
			// The deleted event carries the caller's run, since the hub returns only a success
			// flag.
			await _entityEventStore.Raise(new EntityDeletedEvent<ProductionRun>(productionRun));
		}

		return success;
	}

	/// <summary>
	/// Unlike the other writes in this class, both increment calls raise no entity event, so
	/// listeners on the event store are not told of these changes.
	/// </summary>
	public async Task<ProductionRun?> IncrementProductionRunProductReportedQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin)
	{
		return await _apiClient.Hub.ProductionRun_IncrementProductionRunProductReportedQuantityByEggGraderIdAsync(eggGraderId, gtin);
	}

	public async Task<ProductionRun?> IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin, bool isManual)
	{
		return await _apiClient.Hub.ProductionRun_IncrementProductionRunProductQuantityByEggGraderIdAsync(eggGraderId, gtin, isManual);
	}

	public async Task<ProductionRun?> SetBatchAwaitingConfirmationAsync(Guid productionRunId, Guid productionBatchId, bool value)
	{
		var productionRun = await _apiClient.Hub.ProductionRun_SetBatchAwaitingConfirmationAsync(productionRunId, productionBatchId, value);
		// A null result from the hub raises no event and is passed back as null; otherwise the
		// event carries the run returned by the hub.
		if (productionRun != null) await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionRun>(productionRun));
		return productionRun;
	}

	public async Task<ProductionRun?> ConfirmBatchFinishedProductsAsync(Guid productionRunId, Guid productionBatchId)
	{
		var productionRun = await _apiClient.Hub.ProductionRun_ConfirmBatchFinishedProductsAsync(productionRunId, productionBatchId);
		if (productionRun != null) await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionRun>(productionRun));
		return productionRun;
	}

	public async Task<ProductionRun?> ConfirmBatchByproductsAsync(Guid productionRunId, Guid productionBatchId)
	{
		var productionRun = await _apiClient.Hub.ProductionRun_ConfirmBatchByproductsAsync(productionRunId, productionBatchId);
		if (productionRun != null) await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionRun>(productionRun));
		return productionRun;
	}

	public async Task<ProductionRun?> ConfirmSupplyBatchAsync(
		Guid productionRunId, Guid productionBatchId, Guid productionRunSupplyBatchId,
		decimal crackedQuantity, decimal dirtyQuantity)
	{
		// The cracked and dirty quantities are decimals passed to the hub unchanged; the same null
		// check as the other confirm calls decides whether an updated event is raised.
		var productionRun = await _apiClient.Hub.ProductionRun_ConfirmSupplyBatchAsync(
			productionRunId, productionBatchId, productionRunSupplyBatchId,
			crackedQuantity, dirtyQuantity);
		if (productionRun != null) await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionRun>(productionRun));
		return productionRun;
	}
}
