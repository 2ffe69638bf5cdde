// Stand-in for the Nop platform's IRouteProvider, a plug-in's registration of its routes (Nop.Web.Framework).
using Microsoft.AspNetCore.Routing;

namespace Nop.Web.Framework.Mvc.Routing;

public partial interface IRouteProvider
{
    void RegisterRoutes(IEndpointRouteBuilder endpointRouteBuilder);

    /// <summary>Providers are registered by descending priority.</summary>
    int Priority { get; }
}
