/*
 * Checks a Product against a fixed sequence of rules and returns the first failing rule as a
 * ValidationResult with a Portuguese message, or Success when all pass. Required references are
 * checked first, then rules chosen by the product type's code. Packagings are checked only for
 * packaged eggs, and suppliers for every product, each through its injected validator.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class ProductValidator
{
    private readonly ProductPackagingValidator _productPackagingValidator;
    private readonly ProductSupplierValidator _productSupplierValidator;

    public ProductValidator(
        ProductPackagingValidator productPackagingValidator,
        ProductSupplierValidator productSupplierValidator)
    {
        _productPackagingValidator = productPackagingValidator;
        _productSupplierValidator = productSupplierValidator;
    }

    public ValidationResult Validate(Product product)
    {
        // Required fields
        if (string.IsNullOrWhiteSpace(product.Name))
            return ValidationResult.Fail($"Nome inválido ou vazio");

        if (product.ProductType == null)
            return ValidationResult.Fail($"Tipo inválido ou vazio");
        
        if (product.UOM == null)
            return ValidationResult.Fail($"Unidade inválida ou vazia");
        
        if (product.ActivityStatus == null)
            return ValidationResult.Fail($"Estado inválido ou vazio");
        
        if (product.StockTrackingType == null)
            return ValidationResult.Fail($"Controlo de Stock inválido ou vazio");
        
        // A lot type other than "custom" requires stock tracking coded "lot", so any other
        // tracking code fails; a "custom" or absent lot type skips this rule. The earlier checks
        // ensure ProductType and StockTrackingType are not null here.
        if (product.ProductType.LotType != null && product.ProductType.LotType.Code != "custom" && product.StockTrackingType.Code != "lot")
            return ValidationResult.Fail($"Controlo de Stock inválido");

        if (product.ProductType.Code == "rawegg")
        {
            if (product.EggGrade == null)
                return ValidationResult.Fail($"Categoria inválida ou vazia");
            
            if (product.EggProductionSystem == null)
                return ValidationResult.Fail($"Modo de Produção inválido ou vazio");

            // Zero counts as invalid, so at least one day is required.
            if (product.ExpirationDays <= 0)
                return ValidationResult.Fail($"Dias de Validade inválido");
        }

        if (product.ProductType.Code == "packagedegg")
        {
            // A null mapping collection and an empty one are both rejected.
            if (product.ProductEggSizeMappings == null || product.ProductEggSizeMappings.Count == 0)
            {
                return ValidationResult.Fail($"Tem que selecionar pelo menos um tamanho");
            }
            
            // A null packaging list is treated as empty, so no packaging check runs.
            foreach (var pkg in product.ProductPackagings ?? new List<ProductPackaging>())
            {
                var pkgResult = _productPackagingValidator.Validate(pkg);
                if (!pkgResult.IsValid)
                    return pkgResult; // Terminate at the first failure
            }

        }
        
        // Supplier checks run for every product type after the type-specific rules, and a null
        // list means none are checked.
        foreach (var ps in product.ProductSuppliers ?? new List<ProductSupplier>())
        {
            var psResult = _productSupplierValidator.Validate(ps);
            if (!psResult.IsValid)
                return psResult; // Terminate at the first failure
        }
        
        return ValidationResult.Success();
    }
}
