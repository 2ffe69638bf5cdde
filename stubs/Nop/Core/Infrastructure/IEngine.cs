// Stand-in for the Nop platform's IEngine, the service locator (Nop.Core).
using Microsoft.Extensions.DependencyInjection;

namespace Nop.Core.Infrastructure;

public interface IEngine
{
    /// <summary>The service from the given scope, else the current request's services, else the root provider.</summary>
    T Resolve<T>(IServiceScope scope = null) where T : class;

    object Resolve(Type type, IServiceScope scope = null);
}
