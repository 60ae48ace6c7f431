using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="CustomerAddress"/> instances.
/// </summary>
public class CustomerAddressValidator
{
    /// <summary>Validates the specified customer address, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(CustomerAddress customerAddress)
    {
        if (string.IsNullOrWhiteSpace(customerAddress.Address))
        {
            return ValidationResult.Fail("Morada - Morada inválida ou vazia");
        }

        if (string.IsNullOrWhiteSpace(customerAddress.City))
        {
            return ValidationResult.Fail("Morada - Localidade inválida ou vazia");
        }

        if (string.IsNullOrWhiteSpace(customerAddress.PostalCode))
        {
            return ValidationResult.Fail("Morada - Código Postal inválido ou vazio");
        }

        return ValidationResult.Success();
    }
}
