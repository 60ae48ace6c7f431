/*
 * Validates one document line against its document type. It runs product field checks, then a
 * quantity check when the type affects stock, then each allocation through the injected allocation
 * validator. Rain lines pass at once. Information lines skip only the product checks. The first
 * failure found is returned.
 */
using Shared.Data.Entities;
using System;
using System.Linq;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="DocumentLine"/> instances.
/// </summary>
public class DocumentLineValidator
{
    private readonly DocumentLineAllocationValidator _documentLineAllocationValidator;

    public DocumentLineValidator(DocumentLineAllocationValidator documentLineAllocationValidator)
    {
        _documentLineAllocationValidator = documentLineAllocationValidator;
    }

    /// <summary>
    /// Validates the specified document line against its document type and status.
    /// </summary>
    public ValidationResult Validate(DocumentLine documentLine, DocumentType documentType, DocumentStatus documentStatus)
    {
        // A null allocation collection is treated as empty, so the sum below is 0 and the loop
        // runs zero times.
        var allocations = documentLine.DocumentLineAllocations ?? [];

        // Rain lines return success before any other check, so they skip the product, quantity and
        // allocation checks entirely.
        if (documentLine.DocumentLineType == Data.Enums.DocumentLineType.Rain)
        {
            return ValidationResult.Success();
        }

        // Information lines skip these product, unit, type and packaging checks but still go
        // through the quantity and allocation checks below.
        if (documentLine.DocumentLineType != Data.Enums.DocumentLineType.Information)
        {
            if (documentLine.Product == null)
            {
                return ValidationResult.Fail("Existem linhas sem produto");
            }

            if (documentLine.UOM == null)
            {
                return ValidationResult.Fail("Existem linhas sem unidade");
            }

            if (documentLine.Product.ProductType == null)
            {
                return ValidationResult.Fail("Existem linhas com produto sem tipo");
            }

            // The type code is compared exactly and case-sensitively, and only "packagedegg"
            // products need packaging. Product and ProductType are non-null here because the
            // earlier checks returned.
            if (documentLine.Product.ProductType.Code == "packagedegg" && documentLine.ProductPackaging == null)
            {
                return ValidationResult.Fail("Existem linhas com produto do tipo Ovo Embalado sem Embalagem");
            }

        }

        // For stock-affecting types, the line quantity must equal the allocation sum exactly. A
        // line of 10 with allocations of 4 and 6 passes, while 4 and 5 fails. A line with no
        // allocations passes only if its quantity is 0.
        if (documentType.AffectsStock)
        {
            var allocationValue = allocations.Sum(a => a.Quantity);

            if (documentLine.Quantity != allocationValue)
            {
                Console.WriteLine($"Linha: {documentLine.Id}, Quantidade: {documentLine.Quantity}, Alocações: {allocationValue}");
                return ValidationResult.Fail("A quantidade da linha não corresponde à soma das alocações");
            }
        }

        // Each allocation is validated against the document type, and the first failure is
        // returned.
        foreach (var lineAllocation in allocations)
        {
            var lineAllocationResult = _documentLineAllocationValidator.Validate(lineAllocation, documentType);

            if (!lineAllocationResult.IsValid)
            {
                return lineAllocationResult;
            }
        }

        return ValidationResult.Success();
    }
}
