// Stand-in for the Nop platform's vendor attribute formatter interface, with an empty implementation for the host to register; nothing of it is called here (Nop.Services).
namespace Nop.Services.Vendors;

public partial interface IVendorAttributeFormatter
{
}

public partial class VendorAttributeFormatter : IVendorAttributeFormatter
{
}
