// Stand-in for the Nop platform's customer attribute formatter interface, with an empty implementation for the host to register; nothing of it is called here (Nop.Services).
namespace Nop.Services.Customers;

public partial interface ICustomerAttributeFormatter
{
}

public partial class CustomerAttributeFormatter : ICustomerAttributeFormatter
{
}
