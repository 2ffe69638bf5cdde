// Stand-in for the Nop platform's store mapping service interface, with an empty implementation for the host to register; nothing of it is called here (Nop.Services).
namespace Nop.Services.Stores;

public partial interface IStoreMappingService
{
}

public partial class StoreMappingService : IStoreMappingService
{
}
