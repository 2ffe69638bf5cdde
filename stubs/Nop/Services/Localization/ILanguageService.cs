// Stand-in for the Nop platform's language service interface (Nop.Services).
using Nop.Core.Domain.Localization;

namespace Nop.Services.Localization;

public partial interface ILanguageService
{
    /// <summary>Languages by display order; unpublished ones only when showHidden.</summary>
    Task<IList<Language>> GetAllLanguagesAsync(bool showHidden = false, int storeId = 0);
}
