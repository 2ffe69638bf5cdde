// Stand-in for the Nop platform's IWebHelper (Nop.Core).
namespace Nop.Core;

public interface IWebHelper
{
    bool IsCurrentConnectionSecured();
}
