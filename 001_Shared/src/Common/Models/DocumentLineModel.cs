/*
 * Wraps a DocumentLine entity and exposes its line type as a model property.
 */
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Shared.Common.Models;

public class DocumentLineModel : BaseEntityModel<DocumentLine, DocumentLineModel>, IFactory<DocumentLine, DocumentLineModel>
{
    public DocumentLineModel(DocumentLine documentLine) : base(documentLine)
    {
    }

    public static DocumentLineModel New(DocumentLine e) => new(e);

    /// <summary>
    /// Writes pass the old value, the entity and an assigning lambda to SetProperty.
    /// </summary>
    public DocumentLineType DocumentLineType { get => _entity.DocumentLineType; set => SetProperty(_entity.DocumentLineType, value,_entity, (p,v)=>p.DocumentLineType=v); }
}
