namespace Shared.Common.Barcodes;

/// <summary>
/// Formats the GS1-128 text of a trade item: its GTIN, lot and count, each behind its application identifier.
/// </summary>
public static class BarcodeFormatterGS1
{
    /// <summary>
    /// Returns the GS1 element string, leaving out empty parts: (01) GTIN and (10) lot, or (02) GTIN of the contained items and (37) their count.
    /// </summary>
    public static string FormatWithGs1128(string gtin, string lot, string count = "")
    {
        var text = string.Empty;

        if (!string.IsNullOrWhiteSpace(gtin))
        {
            text += (string.IsNullOrWhiteSpace(count) ? "(01)" : "(02)") + gtin.Trim().PadLeft(14, '0');
        }

        if (!string.IsNullOrWhiteSpace(lot))
        {
            text += "(10)" + lot.Trim();
        }

        if (!string.IsNullOrWhiteSpace(count))
        {
            text += "(37)" + count.Trim();
        }

        return text;
    }
}
