using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Shared.Util;

/// <summary>
/// Utility class for Document entity operations, including Include paths for EF Core queries.
/// </summary>
public static class DocumentUtil
{
    /// <summary>
    /// Gets the standard Include paths for loading Document with related entities.
    /// </summary>
    public static string[] DocumentIncludes { get; } = [
        "Customer",
        "DocumentLines",
        "DocumentLines.Product",
        "DocumentLines.Product.ProductType",
        "DocumentLines.ProductPackaging",
    ];

    /// <summary>
    /// Gets the standard Include paths for loading Document with related entities.
    /// </summary>
    public static string[] DocumentECIncludes { get; } = [
        "Customer",
        "DocumentLines",
        "DocumentLines.Product",
        "DocumentLines.Product.ProductType",
        "DocumentLines.ProductPackaging",
    ];

    public static string[] DocumentRFIncludes { get; } = [];
    public static string[] DocumentEXIncludes { get; } = [];
    public static string[] DocumentOPIncludes { get; } = [];
    public static string[] DocumentLPIncludes { get; } = [];
    public static string[] DocumentRMIncludes { get; } = [];
}
