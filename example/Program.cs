/*
 * Drives the client services end to end against the stub hub. Packaging types are saved and
 * browsed, and a production run is saved against seeded data and has its quantity bumped by GTIN.
 * A status list is read twice through the cache, and the run's replenishments are computed. Event
 * subscriptions print the created entities.
 */
using Microsoft.Extensions.Caching.Memory;
using Shared.Client.Services;
using Shared.Common.Models;
using Shared.Common.Services;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Models;
using Shared.Events;
using Stubs;

// The client services, wired to the in-memory server of stubs/ in place of the remote one
var server = new ApiHubStub();
var client = new StubApiClient(server);
var events = new EntityEventStore();
// Only the status service gets the cache; the other services take the client alone or with the
// event store.
var cache = new ServiceCache(new MemoryCache(new MemoryCacheOptions()));

// Subscriptions are registered before any save, so created events raised by the saves below are
// printed.
events.Subscribe<EntityCreatedEvent<ProductPackagingType>>(e => Console.WriteLine($"  event: product packaging type {e.Entity.Code} created"));
events.Subscribe<EntityCreatedEvent<ProductionRun>>(e => Console.WriteLine($"  event: production run {e.Entity.Id} created"));

// Product packaging types: save three, page through them, walk them in code order
var packagingTypes = new ApiProductPackagingTypeService(client, events);
// Saved in the order TAB, CX, EST, which is not code order, so the ordered lookups below differ
// from insertion order.
foreach (var (code, name) in new[] { ("TAB", "Tabuleiro"), ("CX", "Caixa"), ("EST", "Estojo") })
{
    await packagingTypes.SaveAsync(new ProductPackagingType { Code = code, Name = name });
}

var page = await packagingTypes.GetPaginatedAsync(1, 2);
Console.WriteLine($"Packaging types, page 1 of {page.TotalPages} ({page.TotalItems} in all): {string.Join(", ", page.Items.Select(t => t.Code))}");
// Ascending order on Code ranks the three codes CX, EST, TAB, so first, next and last walk that
// sequence.
var byCode = new List<OrderCriterion<ProductPackagingType>> { new(t => t.Code!, SortDirection.Ascending) };
var first = await packagingTypes.GetFirstAsync(byCode);
// The next lookup starts from the first item's id and must use the same ordering to step through
// the same sequence.
var next = await packagingTypes.GetNextAsync(first!.Id!.Value, byCode);
Console.WriteLine($"First by code: {first.Code}, next: {next?.Code}, last: {(await packagingTypes.GetLastAsync(byCode))?.Code}");

// The server's data for a production run
var eggType = new ProductType { Code = "eggsitemtype" };
var materialType = new ProductType { Code = "packingmaterial" };
var freeRange = new EggProductionSystem();
var eggs = new Product { Name = "Ovo cru classe A", ProductType = eggType, EggGrade = new EggGrade { Id = EggGrade.AId }, EggProductionSystem = freeRange };
var box = new Product { Name = "Caixa 6 ovos", ProductType = materialType };
var label = new Product { Name = "Etiqueta", ProductType = materialType };
var open = new ProductionRunStatus { Code = "open" };
var active = new ProductionState { Code = "active" };
var grader = new EggGrader { Code = "CL1", NumTracks = 4, TrackGroupLaneMappings = { [1] = ["1", "2"], [2] = ["3", "4"] } };
var warehouse = new Location();
// The run below refers to these entities, so they are seeded first; the egg product links the
// production system and grade A.
server.Seed(eggType, materialType, freeRange, eggs, box, label, open, new ProductionRunStatus { Code = "finished" }, active, grader, warehouse);
// Only the box and the eggs get stock in the warehouse: 250 of 300 boxes available and all 900
// eggs; the label has none.
server.Seed(
    new StockLevel { LocationId = warehouse.Id, Product = box, Lot = new Lot { Code = "CX-01" }, Stock = 300, Available = 250 },
    new StockLevel { LocationId = warehouse.Id, Product = eggs, Lot = new Lot { Code = "OV-01" }, Stock = 900, Available = 900 });

// Production run: a product packed in boxes of six, identified on the grader by its GTIN
var runs = new ApiProductionRunService(client, events);
var run = await runs.SaveAsync(new ProductionRun
{
    Date = DateTime.Today,
    EggGrader = grader,
    OriginLocation = warehouse,
    ProductionRunStatus = open,
    ProductionRunProducts =
    [
        new ProductionRunProduct
        {
            // Zones "2,1,2" lists zone 2 twice, and the packaging GTIN below is the one passed to
            // the increments after the save.
            Product = new Product { Name = "Ovos L 6un" },
            BOM = new BOM { Lines = [new BOMLine { Product = box, ProductQuantity = 1 }] },
            ProductPackaging = new ProductPackaging { Gtin = "5601234567890", ProductPackagingLines = [new ProductPackagingLine { Product = label, Quantity = 1 }] },
            PlannedQuantity = 200,
            ProductionState = active,
            ZonesStr = "2,1,2",
        },
    ],
    ProductionRunSupplies = [new ProductionRunSupply { ZonesStr = "1", EggProductionSystemId = freeRange.Id }],
});

await runs.IncrementProductionRunProductQuantityByEggGraderIdAsync(grader.Id!.Value, "5601234567890", false);
await runs.IncrementProductionRunProductQuantityByEggGraderIdAsync(grader.Id!.Value, "5601234567890", false);
// No packaging carries this GTIN, so the final print reports whether a run was still found for it.
var unknown = await runs.IncrementProductionRunProductQuantityByEggGraderIdAsync(grader.Id!.Value, "0000000000000", false);
// The run is read back from the hub so the printed quantity reflects both increments.
var readBack = await runs.FindUnfinishedByEggGraderIdAsync(grader.Id!.Value);
var runProduct = new ProductionRunProductModel(readBack!.ProductionRunProducts!.First());
Console.WriteLine($"Run {readBack.Id}: {runProduct.Product?.Name} quantity {runProduct.Quantity}, zones {runProduct.ZonesStr}; unknown GTIN found a run: {unknown != null}");

// Production run statuses: the second call is answered by the cache
var statuses = new ApiProductionRunStatusService(client, cache);
var firstList = await statuses.GetAllAsync();
// Seeding a new status between the two calls shows the caching: a cached second list leaves
// "paused" out.
server.Seed(new ProductionRunStatus { Code = "paused" });
var secondList = await statuses.GetAllAsync();
Console.WriteLine($"Statuses: {string.Join(", ", firstList.Select(s => s.Code))}; again: {string.Join(", ", secondList.Select(s => s.Code))} (one hub call)");

// Replenishments of the run, through the client services
var replenishment = new ProductionReplenishmentService(new ApiInventoryService(client), new ApiProductService(client), new ApiProductTypeService(client));
var runModel = new ProductionRunModel(readBack);
foreach (var line in await replenishment.CalculateReplenishmentsAsync(runModel, null))
{
    Console.WriteLine($"Replenishment {line.Name}: needs {line.Quantity}, stock {line.Stock} in {line.Lines.Count} lot(s), required {line.IsRequired}, complete {line.IsComplete}");
}
Console.WriteLine($"Run has everything it needs: {await replenishment.HasReplenishmentsAsync(runModel, null)}");
