/*
 * Works out which stocked products a production run needs replenished, and how much of each. It
 * first narrows the grader's track groups, optionally to one run product. It then adds one-grade
 * egg products for the matching supplies, then packing-material lines from each active product's
 * BOM and packaging, scaled by planned quantity. Every product shows up once, holding its
 * lot-tracked stock at the run's origin location. Without a product filter, stocked products the
 * run doesn't need are added as optional entries.
 */
using Shared.Common.Models;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Interfaces;

namespace Shared.Common.Services;

/// <summary>
/// Stateless apart from the three injected services, so one instance can compute replenishments for
/// any number of runs.
/// </summary>
public class ProductionReplenishmentService
{
    private readonly IInventoryService _inventoryService;
    private readonly IProductService _productService;
    private readonly IProductTypeService _productTypeService;

    public ProductionReplenishmentService(IInventoryService inventoryService, IProductService productService,
        IProductTypeService productTypeService)
    {
        _inventoryService = inventoryService;
        _productService = productService;
        _productTypeService = productTypeService;
    }

    /// <summary>
    /// Builds the list in a set order: supplies, then BOM lines, then packaging lines, then
    /// optional stock. Entries are matched by product id, so a product found in several places
    /// keeps its first entry and gathers all quantities. A null productionRunProductId means the
    /// whole run.
    /// </summary>
    public async Task<List<ProductionReplenishmentModel>> CalculateReplenishmentsAsync(ProductionRunModel productionRunModel,
        Guid? productionRunProductId)
    {
        // The grader's track-to-lane mappings drive the supply filtering below, so a run without a
        // grader can't be evaluated.
        if (productionRunModel.EggGrader == null)
        {
            throw new ArgumentException("ProductionRunModel must have an EggGrader defined.");
        }
        
        EggGraderModel eggGraderModel = new EggGraderModel(productionRunModel.EggGrader);
        
        // Starts with every track group the grader maps, before any product filter is applied.
        var trackGroups = eggGraderModel.TrackLaneMappings.Select(kvp => kvp.Key).ToList();

        if (!trackGroups.Any())
        {
            throw new Exception("EggGrader does not have any TrackGroupLaneMappings defined.");
        }

        // Filter by selected ProductionRunProduct if specified
        if (productionRunProductId.HasValue)
        {
            // An id that doesn't belong to this run is rejected instead of silently matching
            // nothing.
            var productionRunProduct = productionRunModel.ProductionRunProducts
                .FirstOrDefault(prp => prp.Id == productionRunProductId.Value);
            
            if (productionRunProduct == null)
            {
                throw new ArgumentException("ProductionRunProduct with the specified ID not found in ProductionRunModel.");
            }

            // Keeps track groups that share at least one lane with the product. For example, with
            // T1 mapped to lanes {1,2} and T2 to {3}, a product on lanes {2} keeps only T1.
            trackGroups = eggGraderModel.TrackLaneMappings
                .Where(kvp => kvp.Value.Intersect(productionRunProduct.Lanes).Any())
                .Select(kvp => kvp.Key).ToList();
        }

        var productTypes = await this._productTypeService.GetAllAsync();
        // First throws if no product type has this code, so the method fails before any stock is
        // read.
        var eggType = productTypes.First(pt => pt.Code == "eggsitemtype");
        
        // Pre-calculate the available stock at the production run origin location grouped by product
        List<ProductionReplenishmentModel> productionReplenishments = new List<ProductionReplenishmentModel>();
        // A null origin location leaves LocationId unset in the filter.
        List<StockLevel> stockItems = await this._inventoryService.GetStockLevelsAsync(new InventoryFilter
        {
            LocationId = productionRunModel.OriginLocation?.Id,
        });
        // Stock levels without a lot are dropped here, so they never count toward Stock or become
        // lines. Grouping by product id assumes every remaining stock level carries a product with
        // an id.
        var stocksByProduct = stockItems.Where(si => si.Lot != null)
            .GroupBy(si => si.Product!.Id!.Value)
            .ToDictionary(g => g.Key, g => g.ToList());
        
        // Add all production run supplies and their required quantities
        foreach (var productionRunSupply in productionRunModel.ProductionRunSupplies)
        {
            // Check if there is at least one intersection between the supply track groups and the egg grader track groups
            var tracksLanes = productionRunSupply.TracksLanesFromTrackGroups;
            // A null TracksLanesFromTrackGroups makes the expression null, which is not true, so
            // that supply is skipped too.
            if(tracksLanes?.Any(tl => trackGroups.Contains(tl.TrackGroupId)) != true) continue;
            
            // A missing infeed type counts as Both; only supplies marked Ready add nothing.
            if((productionRunSupply.InfeedTypeCode ?? InfeedTypeCode.Both) == InfeedTypeCode.Ready) continue;
            
            // The product system comes from the supply's first track-lane entry only; if there are
            // none, that criterion is null.
            var eggProducts = await this._productService.GetAllAsync(new ProductFilter()
            {
                ProductTypeIds = new List<Guid>(1) { eggType.Id!.Value },
                EggGradeId = EggGrade.AId,
                EggProductionSystemId = productionRunSupply.TracksLanesFromTrackGroups?.FirstOrDefault()?.EggProductionSystemId,
            }, ["ProductType"]);

            // Only an unambiguous match adds a replenishment; zero or several matching egg
            // products leave this supply out.
            if (eggProducts.Count == 1)
            {
                var product = eggProducts.First();
                // Linear lookup by product id keeps one entry per product across all the loops
                // below.
                var replenishment = productionReplenishments.FirstOrDefault(pr => pr.Product.Id == product.Id);
                if (replenishment == null)
                {
                    replenishment = new ProductionReplenishmentModel
                    {
                        IsRequired = true,
                        Product = product,
                        Quantity = 0,
                        Stock = 0,
                    };

                    // Stock and lines are filled in only when the entry is created, so each stock
                    // level is counted once even when several sources need the product.
                    foreach (var stockLevel in stocksByProduct.TryGetValue(replenishment.Product.Id!.Value, out var list) ? list : [])
                    {
                        replenishment.Stock += stockLevel.Available;
                        
                        // Create a line item for this stock level
                        var stockLevelLine = new ProductionReplenishmentLineModel()
                        {
                            Parent = replenishment,
                            StockLevel = stockLevel
                        };
                        
                        // Add the stock level as a line item.
                        replenishment.Lines.Add(stockLevelLine);
                    }

                    productionReplenishments.Add(replenishment);
                }

                // Add the required quantity
                replenishment.Quantity += 0.0m;
            }
        }

        // Add all bom lines of the active production run products and their required quantities
        // Include only the selected ProductionRunProduct if specified
        var activeProductionRunProducts = productionRunModel.ActiveProductionRunProducts.ToList();
        // With a filter, at most one active product stays; the list is empty if the selected
        // product isn't active.
        if (productionRunProductId.HasValue)
        {
            activeProductionRunProducts = activeProductionRunProducts
                .Where(prp => prp.Id == productionRunProductId.Value)
                .ToList();
        }
        
        foreach (var activeProductionRunProduct in activeProductionRunProducts)
        {
            // A product without its item, BOM or packaging adds no requirement at all, not even
            // from the parts it does have.
            if (activeProductionRunProduct.Product != null &&
                activeProductionRunProduct.BOM != null &&
                activeProductionRunProduct.ProductPackaging != null)
            {
                // Handle BOM Lines
                if (activeProductionRunProduct.BOM.Lines is { Count: > 0 })
                {
                    foreach (var bomLine in activeProductionRunProduct.BOM.Lines)
                    {
                        // Only packing-material products are replenished from BOM lines; other
                        // components are skipped.
                        if (bomLine.Product.ProductType.Code != "packingmaterial")
                            continue;
                        // Each BOM line adds ProductQuantity times PlannedQuantity. For example, 2
                        // per unit at 100 planned adds 200, and a packaging line for the same
                        // product at 1 per unit then brings the same entry to 300.
                        var replenishment = productionReplenishments.FirstOrDefault(pr =>
                            pr.Product.Id == bomLine.Product.Id);
                        if (replenishment == null)
                        {
                            replenishment = new ProductionReplenishmentModel
                            {
                                IsRequired = true,
                                Product = bomLine.Product,
                                Quantity = 0,
                                Stock = 0,
                            };

                            foreach (var stockLevel in stocksByProduct.TryGetValue(replenishment.Product.Id!.Value,
                                         out var list)
                                         ? list
                                         : [])
                            {
                                replenishment.Stock += stockLevel.Available;
                                
                                // Create a line item for this stock level
                                var stockLevelLine = new ProductionReplenishmentLineModel()
                                {
                                    Parent = replenishment,
                                    StockLevel = stockLevel
                                };
                                
                                // Add the stock level as a line item.
                                replenishment.Lines.Add(stockLevelLine);
                            }

                            productionReplenishments.Add(replenishment);
                        }

                        // Add the required quantity
                        replenishment.Quantity += bomLine.ProductQuantity * activeProductionRunProduct.PlannedQuantity;
                    }
                }

                // Handle ProductPackaging Lines
                if (activeProductionRunProduct.ProductPackaging.ProductPackagingLines is { Count: > 0 })
                {
                    // Same pattern as the BOM lines, but the per-unit amount is the packaging
                    // line's Quantity.
                    foreach (var packagingLine in activeProductionRunProduct.ProductPackaging.ProductPackagingLines)
                    {
                        if (packagingLine.Product.ProductType.Code != "packingmaterial")
                            continue;
                        var replenishment =
                            productionReplenishments.FirstOrDefault(pr => pr.Product.Id == packagingLine.Product.Id);
                        if (replenishment == null)
                        {
                            replenishment = new ProductionReplenishmentModel
                            {
                                IsRequired = true,
                                Product = packagingLine.Product,
                                Quantity = 0,
                                Stock = 0,
                            };

                            foreach (var stockLevel in stocksByProduct.TryGetValue(replenishment.Product.Id!.Value,
                                         out var list)
                                         ? list
                                         : [])
                            {
                                replenishment.Stock += stockLevel.Available;
                                
                                // Create a line item for this stock level
                                var stockLevelLine = new ProductionReplenishmentLineModel()
                                {
                                    Parent = replenishment,
                                    StockLevel = stockLevel
                                };
                                
                                // Add the stock level as a line item.
                                replenishment.Lines.Add(stockLevelLine);
                            }

                            productionReplenishments.Add(replenishment);
                        }

                        // Add the required quantity
                        replenishment.Quantity += packagingLine.Quantity * activeProductionRunProduct.PlannedQuantity;
                    }
                }
            }
        }

        // Add replenishments for stock levels that [1] have a lot and [2] there are no corresponding replenishments
        if (productionRunProductId == null)
        {
            // Optional entries are added only for a whole-run calculation; a product filter leaves
            // unrelated stock out.
            var contains = new HashSet<Guid>(productionReplenishments.Select(r => r.Product.Id!.Value));
            foreach (var kvp in stocksByProduct)
            {
                var productId = kvp.Key;
                var stockLevels = kvp.Value;
                // The list check is defensive, since grouping never yields empty groups.
                if (!contains.Contains(productId) && stockLevels.Count > 0)
                {
                    // All stock levels in a group share the product id, so the first one's product
                    // stands for the group.
                    var product = stockLevels.First().Product;
                    // Marked not required and with zero quantity, so the entry only reports the
                    // lot stock on hand.
                    var replenishment = new ProductionReplenishmentModel
                    {
                        IsRequired = false,
                        Product = product,
                        Quantity = 0,
                        Stock = stockLevels.Sum(sl => sl.Available)
                    };

                    foreach (var stockLevel in stockLevels)
                    {
                        // Add the stock level as a line item.
                        replenishment.Lines.Add(new ProductionReplenishmentLineModel()
                        {
                            Parent = replenishment,
                            StockLevel = stockLevel,
                        });
                    }

                    productionReplenishments.Add(replenishment);
                }
            }
        }

        return productionReplenishments;
    }

    /// <summary>
    /// Runs a full calculation on each call; nothing is cached between calls.
    /// </summary>
    public async Task<bool> HasReplenishmentsAsync(ProductionRunModel productionRunModel,
        Guid? productionRunProductId)
    {
        var productionReplenishmentModels =
            await this.CalculateReplenishmentsAsync(productionRunModel, productionRunProductId);
        // A run with no replenishments at all gives true, because All is true for an empty list.
        return productionReplenishmentModels.All(r => r.IsComplete);
    }
}
