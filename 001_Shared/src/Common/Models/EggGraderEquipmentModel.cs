/*
 * Wraps an EggGraderEquipment entity in a model; the static New method builds one through the
 * single-argument constructor.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class EggGraderEquipmentModel : BaseEntityModel<EggGraderEquipment, EggGraderEquipmentModel>, IFactory<EggGraderEquipment, EggGraderEquipmentModel>
{
    public EggGraderEquipmentModel(EggGraderEquipment eggGraderEquipment) : base(eggGraderEquipment)
    {
    }

    public static EggGraderEquipmentModel New(EggGraderEquipment e) => new(e);
}
