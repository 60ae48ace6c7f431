/*
 * A full printable document: the inherited header plus its lines and a document-level
 * handling-unit list.
 */
using System.Collections.Generic;

namespace Shared.Common.Dtos.Print
{

    public class DocumentPrintDto : DocumentHeaderPrintDto
    {
        public required List<DocumentLinePrintDto> DocumentLines { get; set; }
        public required List<HandlingUnitPrintDto> HandlingUnits { get; set; }
    }
}
