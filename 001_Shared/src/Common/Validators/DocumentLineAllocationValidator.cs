using CheckDigits.Net;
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
}
