/*
 * Customer identity for printing, shaped like the carrier and supplier types.
 */
namespace Shared.Common.Dtos.Print
{

    public class CustomerPrintDto
    {
        public required string Code { get; set; }
        public required string Name { get; set; }
        public required string VatNumber { get; set; }
    }
}
