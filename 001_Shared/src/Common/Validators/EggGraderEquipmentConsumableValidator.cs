using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="EggGraderEquipmentConsumable"/> instances.
/// </summary>
public class EggGraderEquipmentConsumableValidator
{
    /// <summary>Validates the specified consumable, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(EggGraderEquipmentConsumable eggGraderEquipmentConsumable)
    {
        if (eggGraderEquipmentConsumable.Product == null)
        {
            return ValidationResult.Fail("Consumível - Produto inválido ou vazio");
        }

        return ValidationResult.Success();
    }
}
