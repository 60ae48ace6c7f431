/*
 * Runs ProductionReplenishmentService over in-memory fakes for inventory, products and product
 * types, with stock, products and runs built by hand for each test. The helpers fix one grader
 * whose groups 1 and 2 cover lanes 1 to 4, and one origin location. Fakes returns only stock at
 * the filter's location, and only products that match its type, grade and production system
 * filters. The tests pin which products get a row, the required quantity and counted stock on each
 * row, and the errors raised for bad input.
 */
using Shared.Common.Models;
using Shared.Common.Services;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Interfaces;

namespace Shared.Tests;

public class ReplenishmentTests
{
    /// <summary>
    /// The only two product types the fake returns; rows depend on which of them a product has.
    /// </summary>
    private static readonly ProductType Material = new() { Id = Guid.NewGuid(), Code = "packingmaterial" };
    private static readonly ProductType Eggs = new() { Id = Guid.NewGuid(), Code = "eggsitemtype" };
    private static readonly Location Origin = new() { Id = Guid.NewGuid() };

    [Fact]
    public async Task ShortMaterialAndUnneededStock()
    {
        var (box, label) = (NewProduct(Material), NewProduct(Material));
        // Box has 4 at the origin and 50 elsewhere; label has 7 with a lot and 3 without.
        List<StockLevel> stock = [Stock(box, 4), Stock(box, 50, new()), Stock(label, 7), Stock(label, 3, lot: false)];
        // The active product plans 10 with one box each; the paused one plans 5 with one label
        // each.
        var run = Run(RunProduct(10, "active", Bom(box, 1), Bom(NewProduct(Eggs), 12)), RunProduct(5, "paused", Bom(label, 1)));

        var rows = await Service(stock).CalculateReplenishmentsAsync(run, null);

        var boxRow = Assert.Single(rows, r => r.Product == box);
        // Quantity 10 is 10 planned times 1 box; stock 4 leaves out the 50 held at another
        // location, so the row is incomplete.
        Assert.Equal((true, 10m, 4m, false), (boxRow.IsRequired, boxRow.Quantity, boxRow.Stock, boxRow.IsComplete));
        Assert.Same(stock[0], Assert.Single(boxRow.Lines).StockLevel);
        var labelRow = Assert.Single(rows, r => r.Product == label);
        // The label is not required because its product is paused, and its stock of 7 leaves out
        // the 3 held without a lot.
        Assert.Equal((false, 7m), (labelRow.IsRequired, labelRow.Stock));
        // The egg BOM line adds no row.
        Assert.Equal(2, rows.Count);
    }

    [Theory]
    [InlineData(19, false)]
    [InlineData(20, true)]
    public async Task OneRunProductCoveredByStock(int inStock, bool expected)
    {
        var (box, tray, other, eggs) = (NewProduct(Material), NewProduct(Material), NewProduct(Material), EggProduct());
        var chosen = RunProduct(10, "active", Bom(box, 1));
        // Lane 3 lies in group 2, while the egg supply below is on zone 1.
        chosen.LanesStr = "3";
        chosen.ProductPackaging!.ProductPackagingLines = [new() { Product = box, Quantity = 1 }, new() { Product = tray, Quantity = 1 }];
        var run = Run(chosen, RunProduct(10, "active", Bom(other, 1)));
        run.ProductionRunSupplies.Add(Supply("1", eggs));
        var service = Service([Stock(box, inStock), Stock(tray, 10), Stock(other, 1)], eggs);

        // Asked for one run product, only its box and tray get rows; the other product's material
        // is left out.
        Assert.Equal([box, tray], (await service.CalculateReplenishmentsAsync(run, chosen.Id)).Select(r => r.Product));
        // True only from 20 boxes up, which matches 10 planned units needing a box once through
        // the BOM and once through the packaging line; tray stock of 10 already covers its need.
        Assert.Equal(expected, await service.HasReplenishmentsAsync(run, chosen.Id));
    }

    [Fact]
    public async Task BadInputThrows()
    {
        var service = Service([]);
        // An Id that is not among the run's products is rejected.
        await Assert.ThrowsAsync<ArgumentException>(() => service.CalculateReplenishmentsAsync(Run(), Guid.NewGuid()));
        var unmapped = new ProductionRunModel(new() { EggGrader = new() { NumTracks = 2 } });
        var error = await Assert.ThrowsAnyAsync<Exception>(() => service.CalculateReplenishmentsAsync(unmapped, null));
        // A grader with tracks but no TrackGroupLaneMappings fails with an error naming that
        // property.
        Assert.Contains("TrackGroupLaneMappings", error.Message);
    }

    [Theory]
    [InlineData("1", true)]
    [InlineData("9", false)]
    public async Task EggSupplyOnlyOnGraderTrackGroups(string zone, bool required)
    {
        var (caged, freeRange) = (EggProduct(), EggProduct());
        var run = Run();
        run.ProductionRunSupplies.Add(Supply(zone, caged));
        // A Ready infeed supply yields no row, so only the caged eggs remain.
        run.ProductionRunSupplies.Add(Supply("2", freeRange, InfeedTypeCode.Ready));

        var row = Assert.Single(await Service([Stock(caged, 360)], caged, freeRange).CalculateReplenishmentsAsync(run, null));

        // Zone 1 is a grader group, so the eggs are required; zone 9 isn't. The quantity is 0
        // either way, and all 360 in stock are counted.
        Assert.Equal((caged, required, 0m, 360m), (row.Product, row.IsRequired, row.Quantity, row.Stock));
    }

    private static Product NewProduct(ProductType type) => new() { Id = Guid.NewGuid(), ProductType = type };

    private static Product EggProduct() =>
        new() { Id = Guid.NewGuid(), ProductType = Eggs, EggGrade = new() { Id = EggGrade.AId }, EggProductionSystem = new() { Id = Guid.NewGuid() } };

    private static BOMLine Bom(Product product, decimal quantity) => new() { Product = product, ProductQuantity = quantity };

    /// <summary>
    /// Stock defaults to the origin, with a lot and all of it available.
    /// </summary>
    private static StockLevel Stock(Product product, decimal quantity, Location? at = null, bool lot = true) =>
        new() { LocationId = (at ?? Origin).Id, Product = product, Lot = lot ? new Lot() : null, Stock = quantity, Available = quantity };

    private static ProductionRunProduct RunProduct(decimal planned, string state, params BOMLine[] lines) => new()
    {
        Id = Guid.NewGuid(), PlannedQuantity = planned, Product = new(), BOM = new() { Lines = lines.ToList() },
        ProductPackaging = new(), ProductionState = new() { Code = state },
    };

    private static ProductionRunSupplyModel Supply(string zones, Product eggs, InfeedTypeCode infeed = 0) =>
        new(new() { ZonesStr = zones, EggProductionSystemId = eggs.EggProductionSystem!.Id, InfeedTypeCode = infeed });

    private static ProductionRunModel Run(params ProductionRunProduct[] products) => new(new ProductionRun
    {
        EggGrader = new() { NumTracks = 4, TrackGroupLaneMappings = new() { [1] = ["1", "2"], [2] = ["3", "4"] } },
        OriginLocation = Origin, ProductionRunProducts = products.ToList(),
    });

    /// <summary>
    /// The products passed here are all the product service will ever return.
    /// </summary>
    private static ProductionReplenishmentService Service(List<StockLevel> stock, params Product[] products) => new Fakes(stock, products).Service;

    private sealed class Fakes(List<StockLevel> stock, Product[] products) : IInventoryService, IProductService, IProductTypeService
    {
        /// <summary>
        /// Each read builds a new service over the same fakes.
        /// </summary>
        public ProductionReplenishmentService Service => new(this, this, this);

        public Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter filter) =>
            Task.FromResult(stock.Where(s => s.LocationId == filter.LocationId).ToList());

        /// <summary>
        /// A null filter or null ProductTypeIds matches every product.
        /// </summary>
        public Task<List<Product>> GetAllAsync(ProductFilter? f = null, string[]? includes = null, bool includeDeleted = false) =>
            Task.FromResult(products.Where(p => f == null ||
                (f.ProductTypeIds?.Contains(p.ProductType!.Id!.Value) ?? true) &&
                (f.EggGradeId == null || p.EggGrade?.Id == f.EggGradeId) &&
                (f.EggProductionSystemId == null || p.EggProductionSystem?.Id == f.EggProductionSystemId)).ToList());

        public Task<List<ProductType>> GetAllAsync(string[]? includes = null, bool includeDeleted = false) => Task.FromResult<List<ProductType>>([Material, Eggs]);
    }
}
