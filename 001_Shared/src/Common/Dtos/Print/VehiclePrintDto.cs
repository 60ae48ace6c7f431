/*
 * Vehicle data for printing: a model and a license plate.
 */
namespace Shared.Common.Dtos.Print
{

    public class VehiclePrintDto
    {
        public required string Model { get; set; }
        public required string LicensePlate { get; set; }
    }
}
