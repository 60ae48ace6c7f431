namespace Shared.Common.Barcodes;

/// <summary>
/// Formats the GS1-128 text of a logistic unit's SSCC.
/// </summary>
public static class BarcodeFormatterGS1Sscc
{
    /// <summary>
    /// Returns the SSCC behind its application identifier (00), or empty when there is none.
    /// </summary>
    public static string FormatWithGs1128(string sscc)
    {
        return string.IsNullOrWhiteSpace(sscc) ? string.Empty : "(00)" + sscc.Trim();
    }
}
