// Stand-in for the Nop platform's CustomerRoleComparerByName, equality of roles by system name (Nop.Core).
namespace Nop.Core.Domain.Customers;

public partial class CustomerRoleComparerByName : IEqualityComparer<CustomerRole>
{
    public bool Equals(CustomerRole x, CustomerRole y)
    {
        if (ReferenceEquals(x, y))
            return true;
        if (x is null || y is null)
            return false;
        return string.Equals(x.SystemName, y.SystemName, StringComparison.InvariantCultureIgnoreCase);
    }

    public int GetHashCode(CustomerRole obj)
    {
        return obj?.SystemName == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.SystemName);
    }
}
