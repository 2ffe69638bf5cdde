// Stand-in for the Nop platform's admin menu plug-in interface (Nop.Web.Framework).
using Nop.Services.Plugins;

namespace Nop.Web.Framework.Menu;

/// <summary>
/// A plug-in that adds its own nodes to the admin menu.
/// </summary>
public partial interface IAdminMenuPlugin : IPlugin
{
    /// <summary>Adds the plug-in's nodes to the admin menu whose root is given.</summary>
    Task ManageSiteMapAsync(SiteMapNode rootNode);
}
