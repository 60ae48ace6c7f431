/*
 * Checks that each validator accepts a fully valid sample of its entity and rejects a single
 * planted fault with the expected Portuguese message. One shared set of fixture objects is built
 * fresh for each test, the seven validation calls run over it, and the results are compared. In
 * the fault test, exactly one of the seven results may be invalid, so each fault must be caught
 * only by the validator that owns it.
 */
using Shared.Common;
using Shared.Common.Validators;
using Shared.Data.Entities;

namespace Shared.Tests;

public class ValidatorTests
{
    /// <summary>
    /// The document validator is shared by every test case, so the cases rely on its calls carrying
    /// nothing over from one validation to the next.
    /// </summary>
    private static readonly DocumentValidator Documents = new(
        new DocumentLineValidator(new DocumentLineAllocationValidator(new EggProducerCodeValidator(), new LotValidator(new EggProducerCodeValidator()))),
        new PackagingMaterialAllocationValidator());

    [Fact]
    public void WholeValidObjectsPass()
    {
        // EnsureValid on a passing result must return a value equal to Success rather than throw.
        Assert.All(Validate(new Valid()), r => Assert.Equal(ValidationResult.Success(), r.EnsureValid()));
    }

    [Theory]
    [InlineData("name", "Nome inválido ou vazio")]
    [InlineData("tracking", "Controlo de Stock inválido")]
    [InlineData("bomLine", "Componente - Produto inválido ou vazio")]
    [InlineData("city", "Morada - Localidade inválida ou vazia")]
    [InlineData("quantity", "A quantidade da linha não corresponde à soma das alocações")]
    [InlineData("lotProducer", "Código de Produtor inválido ou vazio")]
    [InlineData("nothingMoved", "Para fechar o documento tem que haver algo a movimentar")]
    [InlineData("material", "Material de Embalagem - Armazem inválido ou vazio")]
    [InlineData("consumable", "Consumível - Produto inválido ou vazio")]
    [InlineData("batch", "Batch - Número inválido ou vazio")]
    public void FirstBrokenRuleIsReported(string fault, string message)
    {
        var v = new Valid();
        var line = v.Document.DocumentLines!.First();
        switch (fault)
        {
            // Two faults are planted here, yet the expected message is the name's, so the name
            // rule must be checked before the unit-of-measure rule.
            case "name": v.Product.Name = " "; v.Product.UOM = null; break;
            case "tracking": v.Product.StockTrackingType = new() { Code = "none" }; break;
            case "bomLine": v.Bom.Lines!.First().Product = null!; break;
            case "city": v.Customer.CustomerAddresses!.First().City = null; break;
            case "quantity": line.Quantity = 6; break;
            case "lotProducer": line.DocumentLineAllocations!.First().Lot!.EggProducerCode = "PT123"; break;
            // The emptied line now sums to zero against a quantity of 5, yet the expected message
            // is the nothing-to-move one rather than the sum mismatch.
            case "nothingMoved": v.Document.DocumentType.AffectsStock = false; line.DocumentLineAllocations = []; break;
            case "material": v.Document.PackagingMaterialAllocations!.First().Location = null; break;
            case "consumable": v.Grader.EggGraderEquipments!.First().EggGraderEquipmentConsumables!.First().Product = null; break;
            case "batch": v.Run.ProductionBatches!.First().Number = 0; break;
        }
        // Assert.Single with a predicate fails unless exactly one result is invalid, and it
        // returns that result for the message check.
        var failure = Assert.Single(Validate(v), r => !r.IsValid);
        Assert.Equal(message, Assert.Throws<ValidationException>(() => failure.EnsureValid()).Message);
    }

    /// <summary>
    /// The document goes through two separate calls, one for its lines and one for its
    /// packaging-material allocations, so a fault in either shows up as its own result.
    /// </summary>
    private static ValidationResult[] Validate(Valid v) =>
    [
        new ProductValidator(new ProductPackagingValidator(), new ProductSupplierValidator()).Validate(v.Product),
        new BomValidator(new BomLineValidator()).Validate(v.Bom),
        new CustomerValidator(new CustomerAddressValidator()).Validate(v.Customer),
        Documents.ValidateLines(v.Document),
        Documents.ValidatePackagingMaterialAllocations(v.Document),
        new EggGraderValidator(new EggGraderEquipmentValidator(new EggGraderEquipmentConsumableValidator())).Validate(v.Grader),
        new ProductionRunValidator(new ProductionBatchValidator()).Validate(v.Run),
    ];

    /// <summary>
    /// Each field is readonly only as a reference, so the tests mutate the objects inside, and a
    /// new instance is needed for every case.
    /// </summary>
    private sealed class Valid
    {
        public readonly Product Product = new()
        {
            Name = "O", UOM = new(), ActivityStatus = new(),
            ProductType = new() { Code = "packagedegg", LotType = new() { Code = "production" } },
            StockTrackingType = new() { Code = "lot" }, ProductEggSizeMappings = [new()],
            ProductPackagings = [new() { Name = "C", Quantity = 12 }],
            ProductSuppliers = [new() { Supplier = new() }],
        };

        public readonly BOM Bom = new()
        {
            Name = "C", ActivityStatus = new(), BaseQuantity = 1, FreshEggQuantity = 12,
            Lines = [new() { Product = new(), ProductQuantity = 1 }],
        };

        public readonly Customer Customer = new()
        {
            Code = "C", VatNumber = "1", Name = "L", Country = new(),
            CustomerAddresses = [new() { AddressType = 1, Address = "R", City = "L", PostalCode = "2" }],
        };

        public readonly Document Document = new()
        {
            DocumentType = new() { Code = "EX", AffectsStock = true },
            DocumentStatus = new() { Code = "finished" },
            DocumentLines =
            [
                new()
                {
                    // The line quantity of 5 equals the single allocation's 5. Setting it to 6
                    // makes the sum mismatch fail. The allocation and its lot each carry a
                    // producer code, and the lotProducer case changes only the lot's.
                    Product = new() { ProductType = new() { Code = "packingmaterial" } }, UOM = new(), Quantity = 5,
                    DocumentLineAllocations =
                    [
                        new() { Quantity = 5, Location = new(), EggProducerCode = "3PT1234567", Lot = new() { Code = "L1", EggProducerCode = "2PT5678" } },
                    ],
                },
            ],
            PackagingMaterialAllocations = [new() { Product = new(), Quantity = 2, Location = new() }],
        };

        public readonly EggGrader Grader = new()
        {
            Code = "G", MachineNumber = 7, Name = "M",
            EggGraderEquipments = [new() { Name = "L", EggGraderZone = 1, EggGraderEquipmentConsumables = [new() { Product = new() }] }],
        };

        /// <summary>
        /// DateTime.UtcNow is read each time a fixture is built, so the run date differs between
        /// test cases.
        /// </summary>
        public readonly ProductionRun Run = new()
        {
            Date = DateTime.UtcNow, EggGrader = new(), PackingCenterLocation = new(), OriginLocation = new(),
            DestinationLocation = new(), ProductionRunStatus = new(), ProductionBatches = [new() { Number = 1 }],
        };
    }
}
