using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="ProductSupplier"/> instances.
/// </summary>
public class ProductSupplierValidator
{
    /// <summary>Validates the specified product supplier, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(ProductSupplier productSupplier)
    {
        if (productSupplier.Supplier == null)
        {
            return ValidationResult.Fail("Fornecedor inválido ou vazio");
        }

        return ValidationResult.Success();
    }
}
