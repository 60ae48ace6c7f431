/*
 * Wraps a DocumentProductionBatch entity in a model with no members of its own; New is the static
 * factory that calls the constructor.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class DocumentProductionBatchModel : BaseEntityModel<DocumentProductionBatch, DocumentProductionBatchModel>, IFactory<DocumentProductionBatch, DocumentProductionBatchModel>
{
    public DocumentProductionBatchModel(DocumentProductionBatch documentProductionBatch) : base(documentProductionBatch)
    {
    }

    public static DocumentProductionBatchModel New(DocumentProductionBatch e) => new(e);
}
