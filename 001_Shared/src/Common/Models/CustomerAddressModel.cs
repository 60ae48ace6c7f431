/*
 * Wraps a CustomerAddress entity in a model, adding nothing beyond the base model and a static
 * factory.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class CustomerAddressModel : BaseEntityModel<CustomerAddress, CustomerAddressModel>, IFactory<CustomerAddress, CustomerAddressModel>
{
    public CustomerAddressModel(CustomerAddress customerAddress) : base(customerAddress)
    {
    }

    public static CustomerAddressModel New(CustomerAddress e) => new(e);
}
