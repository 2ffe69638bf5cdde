// Stand-in for the Nop platform's widget plug-in interface (Nop.Services).
using Nop.Services.Plugins;

namespace Nop.Services.Cms;

/// <summary>
/// A plug-in that shows view components in named widget zones of the platform's pages.
/// </summary>
public partial interface IWidgetPlugin : IPlugin
{
    /// <summary>The widget zones the plug-in shows something in.</summary>
    Task<IList<string>> GetWidgetZonesAsync();

    /// <summary>The name of the view component that renders the plug-in in the zone.</summary>
    string GetWidgetViewComponentName(string widgetZone);
}
