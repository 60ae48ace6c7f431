/*
 * Wraps an EggGraderLayingHouse entity in a model that adds only a static New factory calling the
 * constructor.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class EggGraderLayingHouseModel : BaseEntityModel<EggGraderLayingHouse, EggGraderLayingHouseModel>, IFactory<EggGraderLayingHouse, EggGraderLayingHouseModel>
{
    public EggGraderLayingHouseModel(EggGraderLayingHouse eggGraderLayingHouse) : base(eggGraderLayingHouse)
    {
    }

    public static EggGraderLayingHouseModel New(EggGraderLayingHouse e) => new(e);
}
