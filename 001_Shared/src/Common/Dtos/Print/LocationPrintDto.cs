/*
 * A named place for printing, paired with its required address.
 */
namespace Shared.Common.Dtos.Print
{

    public class LocationPrintDto
    {
        public required string Name { get; set; }
        public required AddressPrintDto Address { get; set; }
    }
}
