/*
 * Driver data for printed documents; only a required name is held.
 */
namespace Shared.Common.Dtos.Print
{

    public class DriverPrintDto
    {
        public required string Name { get; set; }
    }
}
