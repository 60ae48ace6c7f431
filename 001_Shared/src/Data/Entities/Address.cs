/*
 * Address entity; its only members are those inherited from BaseEntity.
 */
namespace Shared.Data.Entities;

public class Address : BaseEntity
{
}
