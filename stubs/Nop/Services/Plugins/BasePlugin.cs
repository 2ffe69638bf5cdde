// Stand-in for the Nop platform's BasePlugin, the base class of plug-in classes (Nop.Services).
namespace Nop.Services.Plugins;

/// <summary>
/// Plug-in classes override what they need; the base does nothing and has no configuration page.
/// </summary>
public abstract partial class BasePlugin : IPlugin
{
    public virtual string GetConfigurationPageUrl()
    {
        return null;
    }

    public virtual Task InstallAsync()
    {
        return Task.CompletedTask;
    }

    public virtual Task UninstallAsync()
    {
        return Task.CompletedTask;
    }
}
