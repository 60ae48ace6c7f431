using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="ProductPackaging"/> instances.
/// </summary>
public class ProductPackagingValidator
{
    /// <summary>Validates the specified product packaging, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(ProductPackaging productPackaging)
    {
        if (string.IsNullOrWhiteSpace(productPackaging.Name))
        {
            return ValidationResult.Fail("Embalagem - Nome inválido ou vazio");
        }

        if (productPackaging.Quantity <= 0)
        {
            return ValidationResult.Fail("Embalagem - Quantidade inválida ou vazia");
        }

        return ValidationResult.Success();
    }
}
