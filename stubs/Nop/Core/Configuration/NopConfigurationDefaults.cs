// Stand-in for the Nop platform's NopConfigurationDefaults (Nop.Core).
namespace Nop.Core.Configuration;

public static partial class NopConfigurationDefaults
{
    /// <summary>The app settings file, relative to the content root.</summary>
    public static string AppSettingsFilePath => "App_Data/appsettings.json";
}
