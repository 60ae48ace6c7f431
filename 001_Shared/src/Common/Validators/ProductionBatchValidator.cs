using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="ProductionBatch"/> instances.
/// </summary>
public class ProductionBatchValidator
{
    /// <summary>Validates the specified production batch, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(ProductionBatch productionBatch)
    {
        if (productionBatch.Number <= 0)
        {
            return ValidationResult.Fail("Batch - Número inválido ou vazio");
        }

        return ValidationResult.Success();
    }
}
