/*
 * Checks a bill of materials' header fields in a fixed order and then each of its lines through
 * the injected line validator, stopping at the first rule that fails. Only one failure reason is
 * ever returned, so fixing one problem can expose the next on the following call.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="BOM"/> instances.
/// </summary>
public class BomValidator
{
    /// <summary>
    /// Holds the per-line rules, which are supplied through the constructor.
    /// </summary>
    private readonly BomLineValidator _bomLineValidator;

    public BomValidator(BomLineValidator bomLineValidator)
    {
        _bomLineValidator = bomLineValidator;
    }

    /// <summary>Validates the specified BOM, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(BOM bom)
    {
        if (string.IsNullOrWhiteSpace(bom.Name))
        {
            return ValidationResult.Fail("Fornecedor - Nome inválido ou vazio");
        }

        if (bom.ActivityStatus == null)
        {
            return ValidationResult.Fail("Estado inválido ou vazio");
        }

        // Zero and negative both fail, so a base quantity of 0 is rejected and 1 passes.
        if (bom.BaseQuantity <= 0)
        {
            return ValidationResult.Fail("Quantidade base inválida ou vazia");
        }

        if (bom.FreshEggQuantity <= 0)
        {
            return ValidationResult.Fail("Quantidade de ovos inválida ou vazia");
        }

        // A null list and an empty list both fail, so the loop below always has at least one line
        // to check.
        if (bom.Lines == null || bom.Lines.Count == 0)
        {
            return ValidationResult.Fail("Sem componentes");
        }

        // Lines are checked in list order, and the first invalid line's result is returned
        // unchanged so its reason reaches the caller.
        foreach (var line in bom.Lines)
        {
            var lineResult = _bomLineValidator.Validate(line);

            if (!lineResult.IsValid)
            {
                return lineResult;
            }
        }

        return ValidationResult.Success();
    }
}
