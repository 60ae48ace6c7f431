/*
 * Checks one document line allocation in a fixed order: positive quantity, then a location if the
 * document type affects stock, then any producer code and any lot through the injected validators.
 * It returns the first failure found, or success.
 */
using Shared.Common.Enums;
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class DocumentLineAllocationValidator
{
    private readonly EggProducerCodeValidator _eggProducerCodeValidator;
    private readonly LotValidator _lotValidator;

    public DocumentLineAllocationValidator(
        EggProducerCodeValidator eggProducerCodeValidator,
        LotValidator lotValidator)
    {
        _eggProducerCodeValidator = eggProducerCodeValidator;
        _lotValidator = lotValidator;
    }

    /// <summary>Validates the specified document line allocation against its document type.</summary>
    public ValidationResult Validate(DocumentLineAllocation documentLineAllocation, DocumentType documentType)
    {
        // Zero also fails here, so a quantity of 0 is rejected before any later rule runs.
        if (documentLineAllocation.Quantity <= 0)
        {
            return ValidationResult.Fail("Alocação - Quantidade inválida ou vazia");
        }

        // A null location passes when the document type does not affect stock.
        if (documentType.AffectsStock && documentLineAllocation.Location == null)
        {
            return ValidationResult.Fail("Alocação - Armazem inválido ou vazio");
        }

        // A blank or whitespace producer code is skipped rather than rejected.
        if (!string.IsNullOrWhiteSpace(documentLineAllocation.EggProducerCode))
        {
            var eggProducerCodeResult = _eggProducerCodeValidator.Validate(documentLineAllocation.EggProducerCode);

            if (!eggProducerCodeResult.IsValid)
            {
                return eggProducerCodeResult;
            }
        }

        // LotValidator checks the lot's own producer code separately from the allocation's.
        if (documentLineAllocation.Lot != null)
        {
            var lotResult = _lotValidator.Validate(documentLineAllocation.Lot);

            if (!lotResult.IsValid)
            {
                return lotResult;
            }
        }

        return ValidationResult.Success();
    }
}
