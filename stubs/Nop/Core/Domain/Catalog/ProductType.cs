// Stand-in for the Nop platform's ProductType enum (Nop.Core).
namespace Nop.Core.Domain.Catalog;

public enum ProductType
{
    SimpleProduct = 5,
    GroupedProduct = 10
}
