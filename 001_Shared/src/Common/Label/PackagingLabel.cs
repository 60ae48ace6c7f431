using Shared.Common.Barcodes;

namespace Shared.Common.Label;

/// <summary>
/// Builds the barcodes and QR code text of a packaging label from its lot code.
/// </summary>
public static class PackagingLabel
{
    public static string GenerateGs1Barcode1(string lotCode) => BarcodeFormatterGS1.FormatWithGs1128(string.Empty, lotCode);

    public static string GenerateGs1Barcode2(string lotCode) => BarcodeFormatterGS1.FormatWithGs1128(string.Empty, lotCode);

    public static string GenerateQRCode(string lotCode) => lotCode;
}
