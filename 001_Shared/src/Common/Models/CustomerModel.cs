/*
 * Wraps a Customer entity in a model; New builds one through the constructor.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class CustomerModel : BaseEntityModel<Customer, CustomerModel>, IFactory<Customer, CustomerModel>
{
    public CustomerModel(Customer customer) : base(customer)
    {
    }

    public static CustomerModel New(Customer e) => new(e);
}
