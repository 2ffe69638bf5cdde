// Stand-in for the Nop platform's AutoMapperConfiguration, the static mapper the model mapping extensions use (Nop.Core).
using AutoMapper;

namespace Nop.Core.Infrastructure.Mapper;

/// <summary>The host builds the configuration from the mapper profiles and calls <see cref="Init"/> at start.</summary>
public static partial class AutoMapperConfiguration
{
    public static IMapper Mapper { get; private set; }

    public static MapperConfiguration MapperConfiguration { get; private set; }

    public static void Init(MapperConfiguration config)
    {
        ArgumentNullException.ThrowIfNull(config);
        MapperConfiguration = config;
        Mapper = config.CreateMapper();
    }
}
