/*
 * Provides two independent checks for a document: one over its lines and one over its packaging
 * material allocations. The line check applies an emptiness rule, then per-line validation through
 * DocumentLineValidator, then a total-movement rule. Both checks return the first failure.
 * DocumentType and DocumentStatus are read without null checks, so both must be loaded before
 * either method is called.
 */
using Shared.Data.Entities;
using System;
using System.Linq;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="Document"/> and related packaging material allocations.
/// </summary>
public class DocumentValidator
{
    private readonly DocumentLineValidator _documentLineValidator;
    private readonly PackagingMaterialAllocationValidator _packagingMaterialAllocationValidator;

    public DocumentValidator(
        DocumentLineValidator documentLineValidator,
        PackagingMaterialAllocationValidator packagingMaterialAllocationValidator)
    {
        _documentLineValidator = documentLineValidator;
        _packagingMaterialAllocationValidator = packagingMaterialAllocationValidator;
    }

    /// <summary>Validates all document lines for the specified document.</summary>
    public ValidationResult ValidateLines(Document document)
    {
        // Only non-OP documents being finished must have lines. OP documents, and documents in any
        // other status, may have none.
        if (document.DocumentType.Code != "OP" && document.DocumentStatus.Code == "finished")
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
            {
                return ValidationResult.Fail("Documento sem linhas!");
            }
        }

        // A null line collection is treated as empty. Each line is validated with the document's
        // type and status, and the first failure is returned.
        foreach (var doumentLine in document.DocumentLines ?? [])
        {
            var documentLineResult = _documentLineValidator.Validate(doumentLine, document.DocumentType, document.DocumentStatus);

            if (!documentLineResult.IsValid)
            {
                return documentLineResult;
            }
        }

        // This rule runs after the per-line checks, so a line failure is reported first. For
        // finished documents other than RF and EC, the allocation quantities across all lines must
        // not sum to 0. A document whose lines carry no allocations therefore fails.
        if (document.DocumentStatus.Code == "finished" && !new[] { "RF", "EC" }.Contains(document.DocumentType.Code))
        {
            if ((document.DocumentLines ?? []).SelectMany(l => l.DocumentLineAllocations ?? []).Sum(a => a.Quantity) == 0)
            {
                return ValidationResult.Fail("Para fechar o documento tem que haver algo a movimentar");
            }
        }

        return ValidationResult.Success();
    }

    /// <summary>
    /// Validates all packaging material allocations for the specified document.
    /// </summary>
    public ValidationResult ValidatePackagingMaterialAllocations(Document document)
    {
        // A null or empty collection passes, since no document type requires packaging material
        // allocations here.
        if (document.PackagingMaterialAllocations == null || document.PackagingMaterialAllocations.Count() == 0)
        {
            return ValidationResult.Success();
        }

        // Allocations are validated in order against the document type, and the first failure is
        // returned.
        foreach (var packagingMaterialAllocation in document.PackagingMaterialAllocations)
        {
            var packagingMaterialAllocationResult = _packagingMaterialAllocationValidator.Validate(packagingMaterialAllocation, document.DocumentType);

            if (!packagingMaterialAllocationResult.IsValid)
            {
                return packagingMaterialAllocationResult;
            }
        }

        return ValidationResult.Success();
    }
}
