/*
 * Header data of a printable document, built from the party, location, address and transport types
 * of this namespace. Every property is required, so an object initializer must assign each one or
 * compilation fails.
 */
using System;

namespace Shared.Common.Dtos.Print
{

    public class DocumentHeaderPrintDto
    {
        public required string DocumentTypeCode { get; set; }
        public required string SeriesCode { get; set; }
        public required int Number { get; set; }
        public required string DocumentStatusCode { get; set; }
        public required DateTime Date { get; set; }
        /// <summary>
        /// Required yet nullable: it must be assigned, but null is allowed, unlike Date.
        /// </summary>
        public required DateTime? DispatchDate { get; set; }
        public required string Barcode { get; set; }

        public required string SupplierDocumentReference { get; set; }
        public required string CustomerDocumentReference { get; set; }

        /// <summary>
        /// Both ends reuse the location type, each with a name and address.
        /// </summary>
        public required LocationPrintDto OriginLocation { get; set; }
        public required LocationPrintDto DestinationLocation { get; set; }

        public required CustomerPrintDto Customer { get; set; }
        public required SupplierPrintDto Supplier { get; set; }

        public required AddressPrintDto DeliveryAddress { get; set; }
        public required DriverPrintDto Driver { get; set; }
        public required VehiclePrintDto Vehicle { get; set; }
        public required CarrierPrintDto Carrier { get; set; }
    }
}
