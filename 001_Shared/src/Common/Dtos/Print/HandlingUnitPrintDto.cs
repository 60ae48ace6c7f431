/*
 * Holds the data for printing a handling unit label and builds three GS1-128 barcode strings from
 * its identifier and its first product's barcode, lot and packaging quantity.
 */
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common.Dtos.Print
{

    public class HandlingUnitPrintDto
    {
        public required string SeriesCode { get; set; }
        public required string HandlingUnitIdentifier { get; set; }
        public required List<HandlingUnitProductPrintDto> HandlingUnitProducts { get; set; }
        /// <summary>
        /// Only the first entry feeds the barcodes; this is null when the list is null or empty.
        /// </summary>
        public HandlingUnitProductPrintDto? HandlingUnitProduct => HandlingUnitProducts?.FirstOrDefault();
        public required DocumentHeaderPrintDto OriginDocument { get; set; }
        public string? Gs1Barcode1 => Barcodes.BarcodeFormatterGS1Sscc.FormatWithGs1128(HandlingUnitIdentifier);
        /// <summary>
        /// A missing product, barcode or lot is passed as an empty string, not null.
        /// </summary>
        public string? Gs1Barcode2 => Barcodes.BarcodeFormatterGS1.FormatWithGs1128(HandlingUnitProduct?.Product?.Barcode ?? string.Empty, HandlingUnitProduct?.Lot?.Code ?? string.Empty);
        /// <summary>
        /// Passes an empty lot so that this barcode carries the packaging quantity instead.
        /// </summary>
        public string? Gs1Barcode3 => Barcodes.BarcodeFormatterGS1.FormatWithGs1128(HandlingUnitProduct?.Product?.Barcode ?? string.Empty, string.Empty, HandlingUnitProduct?.ProductPackaging?.Quantity.ToString() ?? string.Empty);
    }
}
