/*
 * Lot data for printing; both dates are required but nullable, so they must be assigned yet may be
 * null.
 */
using System;

namespace Shared.Common.Dtos.Print
{

    public class LotPrintDto
    {
        public required string Code { get; set; }
        public required string EggProducerCode { get; set; }
        public required string TradeLotCode { get; set; }
        public required DateTime? LayDate { get; set; }
        public required DateTime? BestBeforeDate { get; set; }
    }
}
