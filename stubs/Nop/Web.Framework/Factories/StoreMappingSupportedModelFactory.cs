// Stand-in for the Nop platform's store-mapping-supported model factory, with an empty implementation for the host to register; nothing of it is called here (Nop.Web.Framework).
namespace Nop.Web.Framework.Factories;

public partial interface IStoreMappingSupportedModelFactory
{
}

public partial class StoreMappingSupportedModelFactory : IStoreMappingSupportedModelFactory
{
}
