/*
 * Customer address; CustomerAddressValidator rejects a blank address, city or postal code.
 */
namespace Shared.Data.Entities;

public class CustomerAddress : BaseEntity
{
    public int AddressType { get; set; }
    public string? Address { get; set; }
    public string? City { get; set; }
    public string? PostalCode { get; set; }
    public bool HasChanges { get; set; }
}
