/*
 * Supplier master data: code and name default to empty, while VAT number, address lines, city,
 * postal code, phone, mobile, email and CAE may be null; the country appears as both CountryId and
 * a Country reference, beside an Active flag and nullable collections.
 */
namespace Shared.Data.Entities;

public class Supplier : BaseEntity
{
    public string Code { get; set; } = string.Empty;
    public string? VatNumber { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Address { get; set; }
    public string? Address2 { get; set; }
    public string? City { get; set; }
    public string? PostalCode { get; set; }
    public Guid? CountryId { get; set; }
    public string? Phone { get; set; }
    public string? Mobile { get; set; }
    public string? Email { get; set; }
    public string? CAE { get; set; }
    public bool Active { get; set; }
    public Country? Country { get; set; }
    public ICollection<Address>? SupplierAddresses { get; set; }
    public ICollection<SupplierLayingHouse>? SupplierLayingHouses { get; set; }
    public ICollection<SupplierProductType>? SupplierProductTypes { get; set; }
}
