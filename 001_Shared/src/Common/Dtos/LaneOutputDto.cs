namespace Shared.Common.Dtos;

/// <summary>
/// DTO para representar uma saída por lane reduzida (formato mínimo)
/// </summary>
public class LaneOutputDto
{
    /// <summary>
    /// Número da lane
    /// </summary>
    public required int Lane { get; set; }

    /// <summary>
    /// Código do centro de embalagem
    /// </summary>
    public required string PackingCenterCode { get; set; }

    /// <summary>
    /// Nome do centro de embalagem
    /// </summary>
    public required string PackingCenterName { get; set; }

    /// <summary>
    /// Nome do produto
    /// </summary>
    public required string ProductName { get; set; }

    /// <summary>
    /// Quantidade de ovos
    /// </summary>
    public required decimal Quantity { get; set; }

    /// <summary>
    /// Tipo de ovo (Ex: 'A', 'B', 'C', 'D')
    /// </summary>
    public required string EggGrade { get; set; }

    /// <summary>
    /// Calibre do ovo (Ex: '6XLARGE', 'XLARGE', 'L', 'M', 'S')
    /// </summary>
    public required string EggSize { get; set; }

    /// <summary>
    /// Descrição do calibre do ovo
    /// </summary>
    public required string EggSizeDescription { get; set; }

    /// <summary>
    /// Código do lote
    /// </summary>
    public required string LotCode { get; set; }

    /// <summary>
    /// Código do lote de comércio
    /// </summary>
    public required string TradeLotCode { get; set; }

    /// <summary>
    /// Data de embalagem
    /// </summary>
    public required DateTime PackingDate { get; set; }

    /// <summary>
    /// Data de melhor antes de
    /// </summary>
    public required DateTime BestBeforeDate { get; set; }

    /// <summary>
    /// Código de barras GTIN do produto final
    /// </summary>
    public required string Gtin { get; set; }
}
