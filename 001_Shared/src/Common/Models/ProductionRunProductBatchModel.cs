/*
 * Wraps a ProductionRunProductBatch entity in a model that adds no properties; its static New
 * method returns a model built by the constructor.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class ProductionRunProductBatchModel : BaseEntityModel<ProductionRunProductBatch, ProductionRunProductBatchModel>, IFactory<ProductionRunProductBatch, ProductionRunProductBatchModel>
{
    public ProductionRunProductBatchModel(ProductionRunProductBatch productionRunProductBatch) : base(productionRunProductBatch)
    {
    }

    public static ProductionRunProductBatchModel New(ProductionRunProductBatch e) => new(e);
}
