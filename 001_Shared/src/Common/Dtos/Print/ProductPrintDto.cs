/*
 * Product identity for printing; initializers must set its three required strings.
 */
namespace Shared.Common.Dtos.Print
{

    public class ProductPrintDto
    {
        public required string Reference { get; set; }
        public required string Barcode { get; set; }
        public required string Name { get; set; }
    }
}
