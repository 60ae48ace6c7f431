using System.Text.RegularExpressions;

namespace Shared.Common.Validators;

/// <summary>
/// Validates egg producer codes: the production system digit (0 to 3), the country code and the establishment (e.g. "3PT1234567").
/// </summary>
public partial class EggProducerCodeValidator
{
    /// <summary>Validates the specified egg producer code.</summary>
    public ValidationResult Validate(string? eggProducerCode)
    {
        if (string.IsNullOrWhiteSpace(eggProducerCode) || !EggProducerCodeRegex().IsMatch(eggProducerCode))
        {
            return ValidationResult.Fail("Código de Produtor inválido ou vazio");
        }

        return ValidationResult.Success();
    }

    [GeneratedRegex("^[0-3][A-Z]{2}[A-Z0-9]+$")]
    private static partial Regex EggProducerCodeRegex();
}
