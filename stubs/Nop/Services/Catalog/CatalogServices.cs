// Stand-in for the Nop platform's manufacturer service and price formatter interfaces, with empty implementations for the host to register; nothing of them is called here (Nop.Services).
namespace Nop.Services.Catalog;

public partial interface IManufacturerService
{
}

public partial interface IPriceFormatter
{
}

public partial class ManufacturerService : IManufacturerService
{
}

public partial class PriceFormatter : IPriceFormatter
{
}
