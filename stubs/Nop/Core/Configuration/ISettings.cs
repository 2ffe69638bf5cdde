// Stand-in for the Nop platform's ISettings marker for settings classes (Nop.Core).
namespace Nop.Core.Configuration;

public interface ISettings
{
}
