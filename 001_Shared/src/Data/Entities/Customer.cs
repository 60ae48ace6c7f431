/*
 * Customer entity: code, VAT number, name, country and its addresses, each of them nullable.
 */
namespace Shared.Data.Entities;

public class Customer : BaseEntity
{
    public string? Code { get; set; }
    public string? VatNumber { get; set; }
    public string? Name { get; set; }
    public Country? Country { get; set; }
    public ICollection<CustomerAddress>? CustomerAddresses { get; set; }
}
