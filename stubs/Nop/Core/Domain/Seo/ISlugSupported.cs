// Stand-in for the Nop platform's ISlugSupported marker (Nop.Core).
namespace Nop.Core.Domain.Seo;

public partial interface ISlugSupported
{
}
