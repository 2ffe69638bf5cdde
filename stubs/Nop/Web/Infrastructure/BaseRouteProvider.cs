// Stand-in for the Nop platform's BaseRouteProvider, the base of route providers (Nop.Web).
namespace Nop.Web.Infrastructure;

public partial class BaseRouteProvider
{
    /// <summary>The route pattern of the language part of URLs: empty, as URLs carry no language here.</summary>
    protected virtual string GetLanguageRoutePattern()
    {
        return string.Empty;
    }
}
