/*
 * Packaging data for printing, carrying a decimal quantity and a GTIN separate from the product
 * type's barcode.
 */
namespace Shared.Common.Dtos.Print
{

    public class ProductPackagingPrintDto
    {
        public required string Name { get; set; }
        public required decimal Quantity { get; set; }
        public required string Gtin { get; set; }
        public required string AltReference { get; set; }
    }
}
