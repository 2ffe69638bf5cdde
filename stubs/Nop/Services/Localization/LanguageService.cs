// Stand-in for the Nop platform's language service, over the language table (Nop.Services).
using Nop.Core.Domain.Localization;
using Nop.Data;

namespace Nop.Services.Localization;

public partial class LanguageService : ILanguageService
{
    private readonly IRepository<Language> _languageRepository;

    public LanguageService(IRepository<Language> languageRepository)
    {
        _languageRepository = languageRepository;
    }

    /// <remarks>Languages are not limited to stores here, so storeId is not used.</remarks>
    public virtual async Task<IList<Language>> GetAllLanguagesAsync(bool showHidden = false, int storeId = 0)
    {
        return await _languageRepository.Table
            .Where(l => showHidden || l.Published)
            .OrderBy(l => l.DisplayOrder).ThenBy(l => l.Id)
            .ToListAsync();
    }
}
