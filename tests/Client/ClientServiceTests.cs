/*
 * Drives each Api*Service against the in-memory hub through StubApiClient, and checks both the
 * data that comes back and the entity events each call publishes. Each test gets a fresh hub,
 * client and EntityEventStore from the constructor. Record<TEntity> must run before the service
 * calls so that created, updated and deleted events for that entity land in _raised in publish
 * order. The status services take a ServiceCache instead of the event store, and one test checks
 * that repeated lookups with the same arguments are served from that cache.
 */
using Microsoft.Extensions.Caching.Memory;
using Shared.Client.Services;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Stubs;

namespace Shared.Tests;

public class ClientServiceTests
{
    /// <summary>
    /// Shared by the client and by direct Seed calls, so seeded rows are visible to every service
    /// in the same test.
    /// </summary>
    private readonly ApiHubStub _server = new();
    private readonly StubApiClient _client;
    private readonly EntityEventStore _events = new();
    /// <summary>
    /// Holds events in publish order; the assertions compare both that order and the entity
    /// references the events carry.
    /// </summary>
    private readonly List<object> _raised = new();

    public ClientServiceTests()
    {
        _client = new StubApiClient(_server);
    }

    /// <summary>
    /// Subscribes only to the three event kinds for TEntity, so events for other entities stay out
    /// of _raised.
    /// </summary>
    private void Record<TEntity>()
    {
        _events.Subscribe<EntityCreatedEvent<TEntity>>(e => _raised.Add(e));
        _events.Subscribe<EntityUpdatedEvent<TEntity>>(e => _raised.Add(e));
        _events.Subscribe<EntityDeletedEvent<TEntity>>(e => _raised.Add(e));
    }

    [Fact]
    public async Task ProductPackagingTypes_AreSavedPagedAndWalkedInOrder()
    {
        Record<ProductPackagingType>();
        var service = new ApiProductPackagingTypeService(_client, _events);
        // Saved in the order tray, box, pack, which the paging asserts below rely on; by Code the
        // order is CX, EST, TAB instead.
        var tray = await service.SaveAsync(new ProductPackagingType { Code = "TAB", Name = "Tabuleiro" });
        var box = await service.SaveAsync(new ProductPackagingType { Code = "CX", Name = "Caixa" });
        var pack = await service.SaveAsync(new ProductPackagingType { Code = "EST", Name = "Estojo" });
        // Saving an entity that already has an Id publishes an Updated event, not a second
        // Created.
        tray.Name = "Tabuleiro 30";
        await service.SaveAsync(tray);

        // Page 2 of size 2 over three items holds only the third saved item, pack, and three items
        // need two pages of two.
        var page = await service.GetPaginatedAsync(2, 2);
        // The term "caixa" matches the name "Caixa", so the search ignores case.
        var searched = await service.GetPaginatedAsync(1, 10, "caixa");
        var byCode = new List<OrderCriterion<ProductPackagingType>> { new(t => t.Code!, SortDirection.Ascending) };

        Assert.Equal([pack], page.Items);
        Assert.Equal((3, 2), (page.TotalItems, page.TotalPages));
        Assert.Equal([box], searched.Items);
        // Ascending by Code gives CX, EST, TAB: box is first, tray last, pack follows box, box
        // precedes pack and nothing follows tray.
        Assert.Same(box, await service.GetFirstAsync(byCode));
        Assert.Same(tray, await service.GetLastAsync(byCode));
        Assert.Same(pack, await service.GetNextAsync(box.Id!.Value, byCode));
        Assert.Same(box, await service.GetPreviousAsync(pack.Id!.Value, byCode));
        Assert.Null(await service.GetNextAsync(tray.Id!.Value, byCode));
        Assert.True(await service.DeleteAsync(pack));
        Assert.Null(await service.FindByIdAsync(pack.Id!.Value));
        // Name[6..^7] cuts "Entity" and "Event`1" off a generic type name such as
        // "EntityCreatedEvent`1", leaving "Created".
        Assert.Equal(["Created", "Created", "Created", "Updated", "Deleted"], _raised.Select(e => e.GetType().Name[6..^7]));
        // The Created event holds the same instance that was renamed later, not a snapshot of it.
        Assert.Same(tray, ((EntityCreatedEvent<ProductPackagingType>)_raised[0]).Entity);
    }

    [Fact]
    public async Task ProductionRuns_CountByGtinAndRecordBatchConfirmations()
    {
        Record<ProductionRun>();
        var grader = new EggGrader { Code = "CL1" };
        var runProduct = new ProductionRunProduct { ProductPackaging = new ProductPackaging { Gtin = "5601234567890" } };
        var supplyBatch = new ProductionRunSupplyBatch { Id = Guid.NewGuid() };
        var batch = new ProductionBatch { Id = Guid.NewGuid(), ProductionRunSupplyBatches = [supplyBatch] };
        var finished = new ProductionRun { EggGrader = grader, ProductionRunStatus = new ProductionRunStatus { Code = "finished" } };
        // The finished run is seeded so the unfinished lookups below have to skip it by its
        // "finished" status code.
        _server.Seed(grader, finished);
        var service = new ApiProductionRunService(_client, _events);

        var run = await service.SaveAsync(new ProductionRun { EggGrader = grader, ProductionRunProducts = [runProduct], ProductionBatches = [batch] });
        // The call finds the run product by grader and GTIN and changes runProduct itself, so both
        // counters go from 0 to 1.
        await service.IncrementProductionRunProductQuantityByEggGraderIdAsync(grader.Id!.Value, "5601234567890", false);
        await service.IncrementProductionRunProductReportedQuantityByEggGraderIdAsync(grader.Id!.Value, "5601234567890");
        // A GTIN that no run product carries makes the call return null.
        var unknownGtin = await service.IncrementProductionRunProductQuantityByEggGraderIdAsync(grader.Id!.Value, "0000000000000", true);
        await service.SetBatchAwaitingConfirmationAsync(run.Id!.Value, batch.Id!.Value, true);
        await service.ConfirmBatchFinishedProductsAsync(run.Id!.Value, batch.Id!.Value);
        await service.ConfirmBatchByproductsAsync(run.Id!.Value, batch.Id!.Value);
        // 3 and 2 land on CrackedQuantity and DirtyQuantity of the matching supply batch.
        await service.ConfirmSupplyBatchAsync(run.Id!.Value, batch.Id!.Value, supplyBatch.Id!.Value, 3, 2);

        Assert.Same(run, await service.FindUnfinishedByEggGraderIdAsync(grader.Id!.Value));
        Assert.Equal([run], await service.GetUnfinishedAsync());
        Assert.Null(unknownGtin);
        Assert.Equal((1m, 1m), (runProduct.Quantity, runProduct.ReportedQuantity));
        Assert.True(batch.AwaitingConfirmation && batch.FinishedProductsConfirmed && batch.ByproductsConfirmed);
        Assert.Equal((3m, 2m), (supplyBatch.CrackedQuantity, supplyBatch.DirtyQuantity));
        // Pins how many ProductionRun events the save and the calls above publish in total.
        Assert.Equal(5, _raised.Count);
    }

    [Fact]
    public async Task ProductionRunDelete_RaisesItsEventOnlyWhenTheServerDeletes()
    {
        Record<ProductionRun>();
        var service = new ApiProductionRunService(_client, _events);
        var run = await service.SaveAsync(new ProductionRun());
        // Drops the Created event from the save so only delete events are counted.
        _raised.Clear();

        // A run the server doesn't hold returns false and publishes nothing.
        Assert.False(await service.DeleteAsync(new ProductionRun { Id = Guid.NewGuid() }));
        Assert.Empty(_raised);
        Assert.True(await service.DeleteAsync(run));
        Assert.IsType<EntityDeletedEvent<ProductionRun>>(Assert.Single(_raised));
        // The deleted run stays stored and comes back only with includeDeleted.
        Assert.Empty(await service.GetAllAsync());
        Assert.Single(await service.GetAllAsync(includeDeleted: true));
    }

    [Fact]
    public async Task ProductMappingsAndBatches_GoThroughTheHub()
    {
        Record<ProductEggSizeMapping>();
        Record<ProductionBatch>();
        var productId = Guid.NewGuid();
        var eggSizes = new ApiProductEggSizeMappingService(_client, _events);
        var handlingUnits = new ApiProductHandlingUnitTypeMappingService(_client, _events);
        var batches = new ApiProductionBatchService(_client, _events);
        // Taken before any add, so both egg size mappings count as updated since then.
        var since = DateTime.UtcNow;

        var mapping = await eggSizes.AddAsync(new ProductEggSizeMapping { ProductId = productId });
        await eggSizes.AddAsync(new ProductEggSizeMapping { ProductId = Guid.NewGuid() });
        await eggSizes.UpdateAsync(mapping);
        await handlingUnits.AddAsync(new ProductHandlingUnitTypeMapping { Product = new Product { Name = "Ovos L 6un" } });
        await handlingUnits.AddAsync(new ProductHandlingUnitTypeMapping { Product = new Product { Name = "Ovos M 12un" } });
        var batch = await batches.SaveAsync(new ProductionBatch { Number = 1 });
        await batches.SaveAsync(batch);
        // Seeded straight into the hub; ApiProductPackagingService takes no event store.
        _server.Seed(new ProductPackaging { Name = "Caixa" });

        Assert.Equal([mapping], await eggSizes.GetByProductIdAsync(productId));
        Assert.Equal(2, (await eggSizes.GetUpdatedSinceAsync(since)).Count);
        Assert.True(await eggSizes.DeleteAsync(mapping));
        Assert.Single(await eggSizes.GetAllAsync());
        // The term "m 12" picks out only the mapping whose product is "Ovos M 12un", again
        // ignoring case.
        Assert.Equal("Ovos M 12un", Assert.Single((await handlingUnits.GetPaginatedAsync(1, 5, "m 12")).Items).Product!.Name);
        Assert.Same(batch, await batches.FindByIdAsync(batch.Id!.Value));
        Assert.Single(await new ApiProductPackagingService(_client).GetAllAsync());
        // No Record was made for handling unit mappings, so only these appear: two mapping
        // creates, the mapping update, the batch create and re-save, then the delete.
        Assert.Equal(["Created", "Created", "Updated", "Created", "Updated", "Deleted"], _raised.Select(e => e.GetType().Name[6..^7]));
        Assert.Same(mapping, _raised.OfType<EntityCreatedEvent<ProductEggSizeMapping>>().First().Entity);
        Assert.Same(batch, _raised.OfType<EntityCreatedEvent<ProductionBatch>>().Single().Entity);
    }

    [Fact]
    public async Task StatusLookups_CallTheHubOncePerKey()
    {
        // One cache shared by all three services; each still keeps its own entries.
        var cache = new ServiceCache(new MemoryCache(new MemoryCacheOptions()));
        var runStatuses = new ApiProductionRunStatusService(_client, cache);
        var supplyStatuses = new ApiProductionRunSupplyStatusService(_client, cache);
        var states = new ApiProductionStateService(_client, cache);
        _server.Seed(new ProductionRunStatus { Code = "open" }, new ProductionRunSupplyStatus(), new ProductionState { Code = "active" });

        await runStatuses.GetAllAsync();
        await supplyStatuses.GetAllAsync();
        await states.GetAllAsync();
        // New rows added after the first reads; calls with the same arguments still see only the
        // cached single row.
        _server.Seed(new ProductionRunStatus { Code = "finished" }, new ProductionRunSupplyStatus(), new ProductionState { Code = "paused" });

        Assert.Single(await runStatuses.GetAllAsync());
        Assert.Single(await supplyStatuses.GetAllAsync());
        Assert.Single(await states.GetAllAsync());
        // Passing includes or includeDeleted makes a different lookup, so the hub is asked again
        // and both rows come back.
        Assert.Equal(2, (await runStatuses.GetAllAsync(["ProductionRuns"])).Count);
        Assert.Equal(2, (await states.GetAllAsync(includeDeleted: true)).Count);
    }
}
