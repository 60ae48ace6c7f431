using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="BOMLine"/> instances.
/// </summary>
public class BomLineValidator
{
    /// <summary>Validates the specified BOM line, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(BOMLine bomLine)
    {
        if (bomLine.Product == null)
        {
            return ValidationResult.Fail("Componente - Produto inválido ou vazio");
        }

        if (bomLine.ProductQuantity <= 0)
        {
            return ValidationResult.Fail("Componente - Quantidade inválida ou vazia");
        }

        return ValidationResult.Success();
    }
}
