// Stand-in for the Nop platform's IMappingEntityAccessor, the description of an entity's table (Nop.Data).
namespace Nop.Data.Mapping;

public partial interface IMappingEntityAccessor
{
    NopEntityDescriptor GetEntityDescriptor(Type entityType);
}
