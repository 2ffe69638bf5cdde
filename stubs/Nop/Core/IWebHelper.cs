// Stand-in for the Nop platform's IWebHelper (Nop.Core).
namespace Nop.Core;

public interface IWebHelper
{
    bool IsCurrentConnectionSecured();

    /// <summary>The store's base URL (scheme, host and path base), ending with a slash.</summary>
    string GetStoreLocation();
}
