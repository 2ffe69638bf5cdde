// Stand-in for the Nop platform's address attribute formatter and parser interfaces, with empty implementations for the host to register; nothing of them is called here (Nop.Services).
namespace Nop.Services.Common;

public partial interface IAddressAttributeFormatter
{
}

public partial interface IAddressAttributeParser
{
}

public partial class AddressAttributeFormatter : IAddressAttributeFormatter
{
}

public partial class AddressAttributeParser : IAddressAttributeParser
{
}
