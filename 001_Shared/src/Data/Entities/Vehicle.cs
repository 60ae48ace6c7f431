/*
 * Vehicle entity: license plate, model, colour, seat and door counts, and an active flag. Both
 * RegistrationDate and ModelYear are nullable DateTime values.
 */
namespace Shared.Data.Entities;

public class Vehicle : BaseEntity
{
    public string? LicensePlate { get; set; }
    public string? Model { get; set; }
    public DateTime? RegistrationDate { get; set; }
    public DateTime? ModelYear { get; set; }
    public string? Color { get; set; }
    public int NumberOfSeats { get; set; }
    public int NumberOfDoors { get; set; }
    public bool Active { get; set; }
}
