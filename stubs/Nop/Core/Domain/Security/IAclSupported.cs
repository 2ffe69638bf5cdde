// Stand-in for the Nop platform's IAclSupported, entities limited to customer roles (Nop.Core).
namespace Nop.Core.Domain.Security;

public partial interface IAclSupported
{
    bool SubjectToAcl { get; set; }
}
