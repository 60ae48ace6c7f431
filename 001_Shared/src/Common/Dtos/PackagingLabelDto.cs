namespace Shared.Common.Dtos;

/// <summary>
/// DTO que representa uma etiqueta de embalagem utilizada na rastreabilidade de ovos.
/// Contém dados essenciais de identificação do produto, embalagem, lote e validade.
/// Gera automaticamente códigos de barras (formato GS1-128) e QR code para leitura em etiquetas físicas.
/// </summary>
public class PackagingLabelDto
{

    /// <summary>
    /// Nome do produto.
    /// </summary>
    public required string ProductName { get; set; }

    /// <summary>
    /// Código do Packing Center responsável pela embalagem.
    /// </summary>
    public required string PackingCenterCode { get; set; }

    /// <summary>
    /// Descrição do Packing Center responsável pela embalagem.
    /// </summary>
    public required string PackingCenterName { get; set; }

    /// <summary>
    /// Categoria de qualidade do ovo (ex.: "A").
    /// </summary>
    public required string EggGradeCode { get; set; }

    /// <summary>
    /// Classificação por peso do ovo (ex.: "L", "S", "M").
    /// </summary>
    public required string SizesCode { get; set; }

    /// <summary>
    /// Descrição completa do calibre ou tamanho do ovo.
    /// </summary>
    public required string SizesDescription { get; set; }

    /// <summary>
    /// Data de embalagem do produto.
    /// </summary>
    public required DateTime PackingDate { get; set; }

    /// <summary>
    /// Data de validade ("consumir preferencialmente antes de").
    /// </summary>
    public required DateTime BestBeforeDate { get; set; }

    /// <summary>
    /// Código interno de lote do Packing Center. 
    /// Este valor será incluído nos códigos de barras gerados.
    /// </summary>
    public required string LotCode { get; set; }

    /// <summary>
    /// Código de lote do fornecedor (referência de comércio externo omnicanal).
    /// </summary>
    public required string TradeLotCode { get; set; }

    /// <summary>
    /// Quantidade de unidades por embalagem.
    /// </summary>
    public required decimal Quantity { get; set; }

    /// <summary>
    /// Código GTIN do produto/embalagem, utilizado para rastreabilidade comercial.
    /// </summary>
    public required string Gtin { get; set; }

    // ---------------------------------------------------------
    // Dados gerados automaticamente
    // ---------------------------------------------------------

    /// <summary>
    /// Código de barras principal em formato GS1-128.
    /// Construído a partir do LotCode.
    /// </summary>
    public string Gs1Barcode1 => Label.PackagingLabel.GenerateGs1Barcode1(LotCode);

    /// <summary>
    /// Segundo código de barras GS1-128, reutilizando o mesmo LotCode.
    /// </summary>
    public string Gs1Barcode2 => Label.PackagingLabel.GenerateGs1Barcode2(LotCode);

    /// <summary>
    /// QR Code construído a partir do LotCode.
    /// </summary>
    public string QRCode => Label.PackagingLabel.GenerateQRCode(LotCode);
}
