/*
 * Checks a packaging material allocation in order: product present, quantity positive, and a
 * location only when the document type affects stock; the first rule that fails sets the message.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// Performs domain-level validation of <see cref="PackagingMaterialAllocation"/> instances.
/// </summary>
public class PackagingMaterialAllocationValidator
{
    /// <summary>Validates the specified packaging material allocation against its document type.</summary>
    public ValidationResult Validate(PackagingMaterialAllocation packagingMaterialAllocation, DocumentType documentType)
    {
        if (packagingMaterialAllocation.Product == null)
        {
            return ValidationResult.Fail("Material de Embalagem - Produto inválido ou vazio");
        }

        // Zero and negative quantities both fail; 0.5 passes.
        if (packagingMaterialAllocation.Quantity <= 0)
        {
            return ValidationResult.Fail("Material de Embalagem - Quantidade inválida ou vazia");
        }

        // With AffectsStock false, a null Location still returns success.
        if (documentType.AffectsStock && packagingMaterialAllocation.Location == null)
        {
            return ValidationResult.Fail("Material de Embalagem - Armazem inválido ou vazio");
        }

        return ValidationResult.Success();
    }
}
