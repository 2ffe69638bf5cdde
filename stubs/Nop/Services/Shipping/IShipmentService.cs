// Stand-in for the Nop platform's shipment service interface, with an empty implementation for the host to register; nothing of it is called here (Nop.Services).
namespace Nop.Services.Shipping;

public partial interface IShipmentService
{
}

public partial class ShipmentService : IShipmentService
{
}
