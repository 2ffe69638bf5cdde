// Stand-in for the Nop platform's engine: resolves services from the current request or the host's root provider (Nop.Core).
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Nop.Core.Infrastructure;

public partial class NopEngine : IEngine
{
    public NopEngine(IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
    }

    /// <summary>The host's root service provider.</summary>
    public IServiceProvider ServiceProvider { get; set; }

    protected virtual IServiceProvider GetServiceProvider(IServiceScope scope)
    {
        if (scope != null)
            return scope.ServiceProvider;

        var accessor = ServiceProvider?.GetService<IHttpContextAccessor>();
        return accessor?.HttpContext?.RequestServices ?? ServiceProvider
            ?? throw new InvalidOperationException("EngineContext has no service provider; call EngineContext.Create first.");
    }

    public T Resolve<T>(IServiceScope scope = null) where T : class => (T)Resolve(typeof(T), scope);

    public object Resolve(Type type, IServiceScope scope = null) => GetServiceProvider(scope).GetService(type);
}
