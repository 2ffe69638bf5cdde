// Stand-in for the Nop platform's EngineContext, giving access to the engine (Nop.Core).
namespace Nop.Core.Infrastructure;

public static partial class EngineContext
{
    private static IEngine _current;

    /// <summary>The engine; one without services until the host calls Create.</summary>
    public static IEngine Current => _current ??= new NopEngine(null);

    /// <summary>Sets the engine over the host's root service provider and returns it.</summary>
    public static IEngine Create(IServiceProvider serviceProvider)
    {
        _current = new NopEngine(serviceProvider);
        return _current;
    }

    /// <summary>Puts another engine in place.</summary>
    public static void Replace(IEngine engine) => _current = engine;
}
