/*
 * Unit of measure for printing, with a decimal Factor next to its names.
 */
namespace Shared.Common.Dtos.Print
{

    public class UomPrintDto
    {
        public required string Name { get; set; }
        public required string Abbreviation { get; set; }
        public required decimal Factor { get; set; }
    }
}
