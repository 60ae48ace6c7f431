/*
 * Validates a production run by checking its date range, then five required references in a fixed
 * order, then that at least one batch exists, and finally each batch through the injected batch
 * validator. It returns the first failure, so the message names only the earliest missing or
 * invalid item.
 */
using Shared.Data.Entities;
using System;
using System.Linq;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="ProductionRun"/> instances.
/// </summary>
public class ProductionRunValidator
{
    private readonly ProductionBatchValidator _productionBatchValidator;

    public ProductionRunValidator(ProductionBatchValidator productionBatchValidator)
    {
        _productionBatchValidator = productionBatchValidator;
    }

    /// <summary>Validates the specified production run, returning failure at the first invalid rule.</summary>
    public ValidationResult Validate(ProductionRun productionRun)
    {
        // Both bounds are inclusive, and the upper bound moves with the current UTC time. A run
        // dated one day ahead passes, while one dated three days ahead fails.
        if (productionRun.Date < new DateTime(2000, 1, 1) || productionRun.Date > DateTime.UtcNow.AddDays(2))
        {
            return ValidationResult.Fail("Data inválida");
        }

        // The reference checks run in order: grader, packing center, origin, destination, status.
        // The first null one determines the message.
        if (productionRun.EggGrader == null)
        {
            return ValidationResult.Fail("Classificadora inválida ou vazia");
        }

        if (productionRun.PackingCenterLocation == null)
        {
            return ValidationResult.Fail("Centro de Classificação inválido ou vazio");
        }

        if (productionRun.OriginLocation == null)
        {
            return ValidationResult.Fail("Armazem Componentes inválido ou vazio");
        }

        if (productionRun.DestinationLocation == null)
        {
            return ValidationResult.Fail("Armazem Produto Acabado inválido ou vazio");
        }

        if (productionRun.ProductionRunStatus == null)
        {
            return ValidationResult.Fail("Estado inválido ou vazio");
        }

        // Null batches become empty and then fail on the count check below, so a run always needs
        // at least one batch.
        var productionBatches = productionRun.ProductionBatches ?? [];

        if (productionBatches.Count() == 0)
        {
            return ValidationResult.Fail("Sem Batches de produção");
        }

        // Batches are validated in order, and the first failing batch's result is returned
        // unchanged.
        foreach (var productionBatch in productionBatches)
        {
            var productionBatchResult = _productionBatchValidator.Validate(productionBatch);

            if (!productionBatchResult.IsValid)
            {
                return productionBatchResult;
            }
        }

        return ValidationResult.Success();
    }
}
