/*
 * Checks a customer's required fields in a fixed order and stops at the first failure, returning
 * its message. Once code, VAT number, name, country and a fiscal address are present, only new or
 * changed addresses go to the address validator, and its first failing result is returned
 * unchanged.
 */
using Shared.Data.Entities;
using System.Linq;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="Customer"/> instances.
/// </summary>
public class CustomerValidator
{
    private readonly CustomerAddressValidator _customerAddressValidator;

    public CustomerValidator(CustomerAddressValidator customerAddressValidator)
    {
        _customerAddressValidator = customerAddressValidator;
    }

    /// <summary>Validates the specified customer, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(Customer customer)
    {
        if (string.IsNullOrWhiteSpace(customer.Code))
        {
            return ValidationResult.Fail("Cliente - Código inválido ou vazio");
        }

        if (string.IsNullOrWhiteSpace(customer.VatNumber))
        {
            return ValidationResult.Fail("Cliente - Nº Contribuinte inválido ou vazio");
        }

        if (string.IsNullOrWhiteSpace(customer.Name))
        {
            return ValidationResult.Fail("Cliente - Nome inválido ou vazio");
        }

        if (customer.Country == null)
        {
            return ValidationResult.Fail("Cliente - País invalido ou vazio");
        }

        // A null address collection counts as empty, so it then fails the fiscal address check
        // below.
        var addresses = customer.CustomerAddresses ?? [];

        if (addresses.FirstOrDefault(a => a.AddressType == 1) == null)
        {
            return ValidationResult.Fail("Cliente - Morada Fiscal invalida ou vazia");
        }

        // Addresses with no Id or with HasChanges set are revalidated; unchanged stored ones are
        // skipped.
        var addressesWithChanges = addresses.Where(a => a.Id == null || a.HasChanges).ToList();

        foreach (var address in addressesWithChanges)
        {
            var result = _customerAddressValidator.Validate(address);

            if (!result.IsValid)
            {
                return result;
            }
        }

        return ValidationResult.Success();
    }
}
