/*
 * Product entry for printing that, unlike a document line, also carries a lot and a second decimal
 * figure, ContainedQuantity, beside Quantity.
 */
namespace Shared.Common.Dtos.Print
{

    public class HandlingUnitProductPrintDto
    {
        public required ProductPrintDto Product { get; set; }
        public required ProductPackagingPrintDto ProductPackaging { get; set; }
        public required UomPrintDto Uom { get; set; }
        public required LotPrintDto Lot { get; set; }
        public required decimal Quantity { get; set; }
        public required decimal ContainedQuantity { get; set; }
    }
}
