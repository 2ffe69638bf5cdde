// Stand-in for the Nop platform's admin menu node (Nop.Web.Framework).
using Microsoft.AspNetCore.Routing;

namespace Nop.Web.Framework.Menu;

/// <summary>
/// One entry of the admin menu: a link (to a controller action, or to <see cref="Url"/>) or a
/// group of child nodes, or both.
/// </summary>
public partial class SiteMapNode
{
    public SiteMapNode()
    {
        RouteValues = new RouteValueDictionary();
        ChildNodes = new List<SiteMapNode>();
    }

    /// <summary>The node's name, by which a node is found when attaching children.</summary>
    public string SystemName { get; set; }

    /// <summary>The text shown for the node.</summary>
    public string Title { get; set; }

    public string ControllerName { get; set; }

    public string ActionName { get; set; }

    /// <summary>Route values added to the controller and action (e.g. the area).</summary>
    public RouteValueDictionary RouteValues { get; set; }

    /// <summary>A URL used instead of the controller and action.</summary>
    public string Url { get; set; }

    public string IconClass { get; set; }

    public bool Visible { get; set; }

    public bool OpenUrlInNewTab { get; set; }

    public IList<SiteMapNode> ChildNodes { get; set; }
}
