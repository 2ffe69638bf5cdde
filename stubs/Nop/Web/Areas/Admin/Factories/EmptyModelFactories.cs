// Stand-in for the Nop platform's admin address and manufacturer model factories, with empty implementations for the host to register; nothing of them is called here (Nop.Web).
namespace Nop.Web.Areas.Admin.Factories;

public partial interface IAddressModelFactory
{
}

public partial interface IManufacturerModelFactory
{
}

public partial class AddressModelFactory : IAddressModelFactory
{
}

public partial class ManufacturerModelFactory : IManufacturerModelFactory
{
}
