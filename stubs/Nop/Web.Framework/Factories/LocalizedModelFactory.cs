// Stand-in for the Nop platform's localized model factory: a locale model for every language (Nop.Web.Framework).
using Nop.Services.Localization;
using Nop.Web.Framework.Models;

namespace Nop.Web.Framework.Factories;

public partial class LocalizedModelFactory : ILocalizedModelFactory
{
    private readonly ILanguageService _languageService;

    public LocalizedModelFactory(ILanguageService languageService)
    {
        _languageService = languageService;
    }

    public virtual async Task<IList<T>> PrepareLocalizedModelsAsync<T>(Func<T, int, Task> configure = null) where T : ILocalizedLocaleModel
    {
        var models = new List<T>();
        foreach (var language in await _languageService.GetAllLanguagesAsync(showHidden: true))
        {
            var model = Activator.CreateInstance<T>();
            model.LanguageId = language.Id;
            if (configure != null)
                await configure(model, language.Id);
            models.Add(model);
        }

        return models;
    }
}
