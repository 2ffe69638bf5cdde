// Stand-in for the Nop platform's ILocalizedEntity marker (Nop.Core).
namespace Nop.Core.Domain.Localization;

public partial interface ILocalizedEntity
{
}
