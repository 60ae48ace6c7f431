/*
 * Product packaging type entity with a nullable code and a nullable name.
 */
namespace Shared.Data.Entities;

public class ProductPackagingType : BaseEntity
{
    public string? Code { get; set; }
    public string? Name { get; set; }
}
