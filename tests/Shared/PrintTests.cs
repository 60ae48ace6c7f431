/*
 * Checks the GS1 barcode strings that the print DTOs build, where each bracketed number is a GS1
 * application identifier.
 */
using Shared.Common.Dtos;
using Shared.Common.Dtos.Print;

namespace Shared.Tests;

public class PrintTests
{
    [Fact]
    public void Barcodes()
    {
        // With the three-digit Gtin "560", both expected barcodes hold only the (10) lot element.
        var label = new PackagingLabelDto
        {
            ProductName = "", PackingCenterCode = "", PackingCenterName = "", EggGradeCode = "", SizesCode = "", SizesDescription = "",
            PackingDate = default, BestBeforeDate = default, LotCode = "L2401", TradeLotCode = "", Quantity = 12, Gtin = "560",
        };
        Assert.Equal(("(10)L2401", "(10)L2401", "L2401"), (label.Gs1Barcode1, label.Gs1Barcode2, label.QRCode));

        var product = new HandlingUnitProductPrintDto
        {
            Product = new() { Reference = "", Barcode = "5601234567890", Name = "" },
            ProductPackaging = new() { Name = "", Quantity = 180, Gtin = "", AltReference = "" },
            Lot = new() { Code = "L2401", EggProducerCode = "", TradeLotCode = "", LayDate = null, BestBeforeDate = null },
            Uom = null!, Quantity = 180, ContainedQuantity = 2160,
        };
        var unit = new HandlingUnitPrintDto { SeriesCode = "P", HandlingUnitIdentifier = "356012340000000017", HandlingUnitProducts = [product], OriginDocument = null! };
        // (00) carries the handling unit identifier exactly as given.
        Assert.Equal("(00)356012340000000017", unit.Gs1Barcode1);
        // The 13-digit barcode 5601234567890 is padded to 14 digits with a leading zero for (01)
        // and (02), and (37) carries 180.
        Assert.Equal(("(01)05601234567890(10)L2401", "(02)05601234567890(37)180"), (unit.Gs1Barcode2, unit.Gs1Barcode3));
    }
}
