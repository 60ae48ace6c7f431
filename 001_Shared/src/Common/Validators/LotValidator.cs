/*
 * Validates a lot by requiring a non-blank code and, when one is present, passing its producer
 * code to the injected producer-code validator; the first failing rule's result is returned.
 */
using Shared.Common.Enums;
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class LotValidator
{
    private readonly EggProducerCodeValidator _eggProducerCodeValidator;

    public LotValidator(EggProducerCodeValidator eggProducerCodeValidator)
    {
        _eggProducerCodeValidator = eggProducerCodeValidator;
    }

    /// <summary>Validates the specified lot, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(Lot lot)
    {
        if (string.IsNullOrWhiteSpace(lot.Code))
        {
            return ValidationResult.Fail("Lote - Código inválido ou vazio");
        }

        // A blank producer code is allowed, and a failing one is returned unchanged.
        if (!string.IsNullOrWhiteSpace(lot.EggProducerCode))
        {
            var eggProducerCodeResult = _eggProducerCodeValidator.Validate(lot.EggProducerCode);

            if (!eggProducerCodeResult.IsValid)
            {
                return eggProducerCodeResult;
            }
        }

        return ValidationResult.Success();
    }
}
