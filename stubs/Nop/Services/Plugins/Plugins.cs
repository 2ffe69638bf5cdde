// Stand-in for the Nop platform's plug-in interfaces IPlugin and IPluginManager<TPlugin> (Nop.Services).
namespace Nop.Services.Plugins;

/// <summary>
/// What the host does with any plug-in: install it, uninstall it, and link to its settings page.
/// </summary>
public partial interface IPlugin
{
    /// <summary>The URL of the plug-in's configuration page, or null where it has none.</summary>
    string GetConfigurationPageUrl();

    /// <summary>Stores what the plug-in needs (permissions, settings, ...) when it is installed.</summary>
    Task InstallAsync();

    /// <summary>Removes what <see cref="InstallAsync"/> stored.</summary>
    Task UninstallAsync();
}

public partial interface IPluginManager<TPlugin> where TPlugin : class, IPlugin
{
}
