/*
 * Validates one egg grader equipment entry. It checks the name, then the zone, then each
 * consumable through the injected consumable validator, stopping at the first failure.
 * EggGraderValidator calls this for every equipment entry of a grader.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="EggGraderEquipment"/> instances.
/// </summary>
public class EggGraderEquipmentValidator
{
    private readonly EggGraderEquipmentConsumableValidator _eggGraderEquipmentConsumableValidator;

    public EggGraderEquipmentValidator(EggGraderEquipmentConsumableValidator eggGraderEquipmentConsumableValidator)
    {
        _eggGraderEquipmentConsumableValidator = eggGraderEquipmentConsumableValidator;
    }

    /// <summary>Validates the specified egg grader equipment, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(EggGraderEquipment eggGraderEquipment)
    {
        if (string.IsNullOrWhiteSpace(eggGraderEquipment.Name))
        {
            return ValidationResult.Fail("Equipamento - Nome inválido ou vazio");
        }

        // Zero and negative zones fail, so zone 1 is the smallest value accepted.
        if (eggGraderEquipment.EggGraderZone <= 0)
        {
            return ValidationResult.Fail("Equipamento - Zona inválida ou vazia");
        }

        // A null consumable collection is treated as empty, so equipment without consumables
        // passes. Otherwise the first failing consumable's result is returned.
        foreach (var eggGraderEquipmentConsumable in eggGraderEquipment.EggGraderEquipmentConsumables ?? [])
        {
            var consumableResult = _eggGraderEquipmentConsumableValidator.Validate(eggGraderEquipmentConsumable);

            if (!consumableResult.IsValid)
            {
                return consumableResult;
            }
        }

        return ValidationResult.Success();
    }
}
