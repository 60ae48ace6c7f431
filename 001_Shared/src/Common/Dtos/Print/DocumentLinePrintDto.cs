/*
 * One printable document line: a product with its packaging, unit of measure and quantity, plus
 * the handling units listed for the line.
 */
using System.Collections.Generic;

namespace Shared.Common.Dtos.Print
{

    public class DocumentLinePrintDto
    {
        public required string Description { get; set; }
        public required ProductPrintDto Product { get; set; }
        public required ProductPackagingPrintDto ProductPackaging { get; set; }
        public required UomPrintDto Uom { get; set; }
        public required decimal Quantity { get; set; }
        public required List<HandlingUnitPrintDto> HandlingUnits { get; set; }
    }
}
