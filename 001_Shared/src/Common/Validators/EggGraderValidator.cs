/*
 * Validates an egg grader by checking its code, machine number and name, then each equipment entry
 * through EggGraderEquipmentValidator, which in turn checks that entry's consumables. A single
 * call therefore covers the whole grader, equipment and consumable tree and reports only the first
 * failure found.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="EggGrader"/> instances.
/// </summary>
public class EggGraderValidator
{
    private readonly EggGraderEquipmentValidator _eggGraderEquipmentValidator;

    public EggGraderValidator(EggGraderEquipmentValidator eggGraderEquipmentValidator)
    {
        _eggGraderEquipmentValidator = eggGraderEquipmentValidator;
    }

    /// <summary>Validates the specified egg grader, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(EggGrader eggGrader)
    {
        if (string.IsNullOrWhiteSpace(eggGrader.Code))
        {
            return ValidationResult.Fail("Classificadora - Código inválido ou vazio");
        }

        // The machine number must be positive, so 0 and negative values fail.
        if (eggGrader.MachineNumber <= 0)
        {
            return ValidationResult.Fail("Classificadora - Nº Máquina inválido ou vazio");
        }

        if (string.IsNullOrWhiteSpace(eggGrader.Name))
        {
            return ValidationResult.Fail("Classificadora - Nome inválido ou vazio");
        }

        // A null equipment collection is treated as empty, so a grader with no equipment is valid.
        // Otherwise the first failing equipment's result is returned.
        foreach (var eggGraderEquipment in eggGrader.EggGraderEquipments ?? [])
        {
            var equipmentResult = _eggGraderEquipmentValidator.Validate(eggGraderEquipment);

            if (!equipmentResult.IsValid)
            {
                return equipmentResult;
            }
        }

        return ValidationResult.Success();
    }
}
