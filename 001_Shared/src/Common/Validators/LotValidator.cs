using CheckDigits.Net;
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
}
