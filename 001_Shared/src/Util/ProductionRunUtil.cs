namespace Shared.Util;

/// <summary>
/// Utility class for ProductionRun entity operations, including Include paths for EF Core queries.
/// </summary>
public static class ProductionRunUtil
{
    /// <summary>
    /// Gets the standard Include paths for loading ProductionRun with all related entities.
    /// </summary>
    public static string[] Includes { get; } = new[]
    {
        // ProductionRun related
        "EggGrader",
        "EggGrader.EggGraderEquipments",
        "EggGrader.EggGraderEquipments.EggGraderEquipmentConsumables",
        "EggGrader.EggGraderEquipments.EggGraderEquipmentConsumables.Product",
        "OriginLocation",
        "DestinationLocation",
        "PackingCenterLocation",
        "ProductionRunStatus",

        // ProductionBatches
        "ProductionBatches",
        "ProductionBatches.ProductionBatchTraceabilities",
        "ProductionBatches.ProductionBatchTraceabilities.DepackedEgg",
        "ProductionBatches.ProductionBatchTraceabilities.FreshEgg",
        "ProductionBatches.ProductionBatchTraceabilities.Product",
        "ProductionBatches.ProductionBatchTraceabilities.ToteWashing",
        "ProductionBatches.ProductionBatchTraceabilities.EggGraderEquipment",

        // DocumentLines
        "ProductionBatches.ProductionRunDocumentLines",
        "ProductionBatches.ProductionRunDocumentLines.DocumentLine",
        "ProductionBatches.ProductionRunDocumentLines.DocumentLine.Product",
        "ProductionBatches.ProductionRunDocumentLines.DocumentLine.Document",
        "ProductionBatches.ProductionRunDocumentLines.DocumentLine.Document.DocumentType",
        "ProductionBatches.ProductionRunDocumentLines.DocumentLine.Document.DocumentStatus",
        "ProductionBatches.ProductionRunDocumentLines.DocumentLine.ProductionRunDocumentLines",

        // Depacked
        "ProductionBatches.ProductionRunToteWashings",
        "ProductionBatches.ProductionRunToteWashings.DepackedEggProduct",
        "ProductionBatches.ProductionRunToteWashings.DepackedEggOriginLocation",
        "ProductionBatches.ProductionRunToteWashings.DepackedProducts",
        "ProductionBatches.ProductionRunToteWashings.ProductionRunDepackedAllocations",
        "ProductionBatches.ProductionRunToteWashings.ProductionRunDepackedAllocations.Document",

        // ProductionBatchToteWashings
        "ProductionBatches.ProductionBatchToteWashings",
        "ProductionBatches.ProductionBatchToteWashings.DepackedEggProduct",
        "ProductionBatches.ProductionBatchToteWashings.DepackedEggOriginLocation",
    };
}
