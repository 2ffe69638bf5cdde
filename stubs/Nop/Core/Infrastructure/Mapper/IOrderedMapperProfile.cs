// Stand-in for the Nop platform's IOrderedMapperProfile, an AutoMapper profile with an order (Nop.Core).
namespace Nop.Core.Infrastructure.Mapper;

public interface IOrderedMapperProfile
{
    int Order { get; }
}
