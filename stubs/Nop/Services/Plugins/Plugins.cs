// Stand-in for the Nop platform's plug-in interfaces IPlugin and IPluginManager<TPlugin> (Nop.Services).
namespace Nop.Services.Plugins;

public partial interface IPlugin
{
}

public partial interface IPluginManager<TPlugin> where TPlugin : class, IPlugin
{
}
