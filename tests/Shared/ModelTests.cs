/*
 * Checks the model wrappers over entities. Setting a model property writes it to the entity, and
 * adding, removing, replacing or clearing items in a model collection is mirrored in the entity's
 * list. A child's change marks its parent as changed. It also covers the views these models
 * derive: document lines split by type, track-to-lane maps built from a grader's groups, pack
 * levels renumbered and chained, and zone and lane strings kept distinct and sorted.
 */
using Shared.Common.Models;
using Shared.Data.Entities;
using static Shared.Data.Enums.DocumentLineType;

namespace Shared.Tests;

public class ModelTests
{
    [Fact]
    public void ChangeTrackingWriteBackAndDispose()
    {
        var entity = new ProductionRun { ProductionRunProducts = [new ProductionRunProduct()] };
        var run = new ProductionRunModel(entity);
        var loaded = run.ProductionRunProducts.Single();
        // Loading the entity's children doesn't count as a change.
        Assert.False(run.IsChanged);

        loaded.PlannedQuantity = 3;
        Assert.Equal((true, true), (loaded.IsChanged, run.IsChanged));

        var added = new ProductionRunProductModel(new ProductionRunProduct());
        run.ProductionRunProducts.Add(added);
        run.ProductionRunProducts.Remove(loaded);
        // Only the added item remains in the entity list, and it is the model's own entity
        // instance.
        Assert.Same(added.GetEntity(), Assert.Single(entity.ProductionRunProducts));

        // After Dispose the model stops tracking: neither a child's change nor an added item sets
        // IsChanged or reaches the entity list.
        run.Dispose();
        run.IsChanged = false;
        added.PlannedQuantity = 7;
        run.ProductionRunProducts.Add(new ProductionRunProductModel(new ProductionRunProduct()));
        Assert.False(run.IsChanged);
        Assert.Single(entity.ProductionRunProducts);
    }

    [Fact]
    public void DocumentLinesSplitAndReportChanges()
    {
        // A Component line and a Rain line are loaded; only the component line shows up in
        // ComponentLines.
        var model = new DocumentModel(new Document { DocumentLines = [Line(Component), Line(Rain)] });
        var (component, rain) = (model.ComponentLines.Single(), model.DocumentLines[1]);
        var finished = new DocumentLineModel(Line(FinishedProduct));

        model.DocumentLines.Add(finished);
        model.DocumentLines.Remove(component);
        Assert.Same(finished, Assert.Single(model.FinishedProductLines));
        Assert.Empty(model.ComponentLines);

        object? sender = null;
        // ??= keeps only the first sender, which must be the line model whose property changed.
        model.DocumentLinePropertyChanged += (s, e) => sender ??= s;
        rain.DocumentLineType = Information;
        Assert.Same(rain, sender);

        var replacing = new DocumentLineModel(Line(Component));
        // Setting by index takes the old line out of the split lists and puts the new one in.
        model.DocumentLines[0] = replacing;
        Assert.Same(replacing, Assert.Single(model.ComponentLines));
        model.DocumentLines.Clear();
        Assert.Equal((0, 0), (model.ComponentLines.Count, model.FinishedProductLines.Count));
    }

    [Fact]
    public void GraderTracksAndProductWriteBack()
    {
        // Groups are listed in reverse key order, so the keys are ordered before comparing.
        var grader = new EggGrader { Code = "CL1", NumTracks = 4, TrackGroupLaneMappings = new() { [3] = ["5"], [2] = ["3", "4"], [1] = ["1", "2"] } };
        var model = new EggGraderModel(grader);
        var tracks = model.TrackLaneMappings;
        // Four tracks yield five keys, with group 1's lanes under track 2 and group 2's lanes
        // under track 3.
        Assert.Equal([1, 2, 3, 4, 5], tracks.Keys.Order());
        Assert.Equal(["1", "2"], tracks[2]);
        Assert.Equal(["3", "4"], tracks[3]);

        var product = new EggGraderProduct();
        var mapping = new EggGraderProductMappingModel(new EggGraderProductMapping());
        // EggGraderProducts takes raw entities while EggGraderProductMappings takes models; both
        // write to the grader.
        model.EggGraderProducts.Add(product);
        model.EggGraderProductMappings.Add(mapping);
        Assert.Same(product, Assert.Single(grader.EggGraderProducts!));
        Assert.Same(mapping.GetEggGraderProductMapping(), Assert.Single(grader.EggGraderProductMappings!));
        model.EggGraderProducts.Remove(product);
        Assert.Empty(grader.EggGraderProducts!);

        model.EggGraderProductMappings.Clear();
        Assert.Empty(grader.EggGraderProductMappings!);
        model.Name = "Classificadora 1";
        // Code and NumTracks are read through from the entity.
        Assert.Equal(("CL1", 4, "Classificadora 1"), (model.Code, model.NumTracks, grader.Name));
    }

    [Fact]
    public void PackSpecLevelsAreRenumberedAndWrittenBack()
    {
        var spec = new PackSpec { PackSpecLevels = [new PackSpecLevel(), new PackSpecLevel(), new PackSpecLevel()] };
        var model = new PackSpecModel(spec);
        var levels = model.PackSpecLevels;
        var (first, third) = (levels[0], levels[2]);
        // Levels are numbered from 1 in list order on load.
        Assert.Equal([1, 2, 3], levels.Select(l => l.LevelNumber));

        var bottom = new PackSpecLevelModel(new PackSpecLevel()) { LevelNumber = 0 };
        // A level added with LevelNumber 0 ends up first. After the middle level is removed, the
        // order is bottom, first, third, numbered 1, 2, 3, with each level pointing to the one
        // before it.
        levels.Add(bottom);
        levels.RemoveAt(1);
        Assert.Equal((1, 2, 3), (bottom.LevelNumber, first.LevelNumber, third.LevelNumber));
        Assert.Equal((null, bottom, first), (bottom.PreviousPackSpecLevel, first.PreviousPackSpecLevel, third.PreviousPackSpecLevel));
        // The entity list follows the model's new order.
        Assert.Equal(levels.Select(l => l.GetEntity()), spec.PackSpecLevels);

        var material = new PackSpecMaterialModel(new PackSpecMaterial(), bottom);
        var product = new PackSpecProductModel(new PackSpecProduct());
        bottom.PackSpecMaterials.Add(material);
        model.PackSpecProducts.Add(product);
        Assert.Same(material.GetEntity(), Assert.Single(bottom.GetEntity().PackSpecMaterials!));
        Assert.Same(product.GetEntity(), Assert.Single(spec.PackSpecProducts!));
    }

    [Fact]
    public void ZonesAndLanesDistinctNumericWrittenBack()
    {
        // Zones "10,2,2,A" load as 2, 10, A: duplicates dropped, numbers sorted by value,
        // non-numbers placed after them.
        var entity = new ProductionRunProduct { ZonesStr = "10,2,2,A", LanesStr = "3,1,10,1" };
        var model = new ProductionRunProductModel(entity);
        Assert.Equal(["2", "10", "A"], model.Zones);
        // Loading rewrites LanesStr on the entity: "3,1,10,1" becomes "1,3,10".
        Assert.Equal("1,3,10", entity.LanesStr);

        model.Zones.Remove("A");
        model.Lanes.Add("4");
        // Later edits append in place, so LanesStr becomes "1,3,10,4", while LanesStrGrouped sorts
        // by value and joins with dashes.
        Assert.Equal(("2,10", "1,3,10,4", "1-3-4-10"), (entity.ZonesStr, entity.LanesStr, model.LanesStrGrouped));

        var system = Guid.NewGuid();
        // Zones "3,A,1,3" give only the numeric groups 1 and 3, each paired with the supply's
        // production system.
        var supply = new ProductionRunSupplyModel(new ProductionRunSupply { ZonesStr = "3,A,1,3", EggProductionSystemId = system });
        Assert.Equal([new(1, system), new TrackLaneModel(3, system)], supply.TracksLanesFromTrackGroups);
        supply.Zones.Add("5");
        // The entity string was normalized to "1,3,A" on load, and "5" is appended after it.
        Assert.Equal("1,3,A,5", supply.GetEntity().ZonesStr);
    }

    [Fact]
    public void SupplierVehicleLocationTemplateWriteBack()
    {
        var supplier = new Supplier();
        var model = new SupplierModel(supplier) { Name = "Q" };
        var productType = new SupplierProductType();
        model.SupplierLayingHouses.Add(new(new()));
        model.SupplierProductTypes.Add(productType);
        Assert.Equal("Q", supplier.Name);
        Assert.Same(model.SupplierLayingHouses[0].GetEntity(), Assert.Single(supplier.SupplierLayingHouses!));
        Assert.Same(productType, Assert.Single(supplier.SupplierProductTypes!));
        model.SupplierProductTypes.Clear();
        Assert.Empty(supplier.SupplierProductTypes!);

        var vehicle = new Vehicle();
        // Setters used in the object initializer already write through to the entity.
        _ = new VehicleModel(vehicle) { LicensePlate = "AB" };
        Assert.Equal("AB", vehicle.LicensePlate);

        var location = new Location { Children = [new Location()] };
        var locationModel = new LocationModel(location);
        var terminal = new TerminalModel(new Terminal());
        locationModel.Terminals.Add(terminal);
        // Removing the only child empties the entity's Children list too.
        locationModel.Children.RemoveAt(0);
        Assert.Same(terminal.GetTerminal(), Assert.Single(location.Terminals!));
        Assert.Empty(location.Children);

        var template = new TerminalTemplate { Name = "Balança" };
        var screen = new TerminalTemplateScreenModel(new TerminalTemplateScreen { TerminalTemplateId = Guid.Empty, SortOrder = 2 });
        var templateModel = new TerminalTemplateModel(template);
        templateModel.Name += " 2";
        templateModel.TerminalTemplateScreens.Add(screen);
        Assert.Same(screen.GetTerminalTemplateScreen(), Assert.Single(template.TerminalTemplateScreens!));
        // SortOrder changes reach the entity, and the screen's own TerminalTemplateId stays as set
        // after it is added to the template.
        screen.SortOrder++;
        Assert.Equal((Guid.Empty, 3, "Balança 2"), (screen.TerminalTemplateId, screen.GetTerminalTemplateScreen().SortOrder, template.Name));
        templateModel.TerminalTemplateScreens.Clear();
        Assert.Empty(template.TerminalTemplateScreens!);
    }

    private static DocumentLine Line(Shared.Data.Enums.DocumentLineType type) => new() { DocumentLineType = type };
}
