// Stand-in for the Nop platform's localization service: locale string resources and localized entity properties (Nop.Services).
using System.Linq.Expressions;
using System.Reflection;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Data;

namespace Nop.Services.Localization;

/// <summary>
/// The working language is the first published language by display order (customers do not pick
/// one here). Resource names are compared without regard to case.
/// </summary>
public partial class LocalizationService : ILocalizationService
{
    private readonly IRepository<Language> _languageRepository;
    private readonly IRepository<LocaleStringResource> _localeStringResourceRepository;
    private readonly IRepository<LocalizedProperty> _localizedPropertyRepository;

    public LocalizationService(IRepository<Language> languageRepository,
        IRepository<LocaleStringResource> localeStringResourceRepository,
        IRepository<LocalizedProperty> localizedPropertyRepository)
    {
        _languageRepository = languageRepository;
        _localeStringResourceRepository = localeStringResourceRepository;
        _localizedPropertyRepository = localizedPropertyRepository;
    }

    /// <remarks>
    /// Reads the database synchronously and returns a finished task: callers such as validators
    /// start many of these at once (WithMessageAwait) and await them later, which must not run
    /// several queries on one connection at the same time.
    /// </remarks>
    public virtual Task<string> GetResourceAsync(string resourceKey)
    {
        if (string.IsNullOrWhiteSpace(resourceKey))
            return Task.FromResult(string.Empty);

        var key = resourceKey.Trim().ToLowerInvariant();
        var languageId = GetWorkingLanguageId();

        var values = _localeStringResourceRepository.Table
            .Where(r => r.ResourceName.ToLower() == key)
            .Select(r => new { r.LanguageId, r.ResourceValue })
            .ToList();

        var value = values.FirstOrDefault(v => v.LanguageId == languageId)?.ResourceValue;
        return Task.FromResult(value ?? resourceKey);
    }

    public virtual async Task<TPropType> GetLocalizedAsync<TEntity, TPropType>(TEntity entity, Expression<Func<TEntity, TPropType>> keySelector,
        int? languageId = null, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true)
        where TEntity : BaseEntity, ILocalizedEntity
    {
        ArgumentNullException.ThrowIfNull(entity);
        ArgumentNullException.ThrowIfNull(keySelector);

        var property = PropertyOf(keySelector);
        var result = default(TPropType);
        var resultText = string.Empty;
        var langId = languageId ?? GetWorkingLanguageId();

        var lookUp = langId > 0;
        if (lookUp && ensureTwoPublishedLanguages)
            lookUp = _languageRepository.Table.Count(l => l.Published) >= 2;

        if (lookUp)
        {
            var keyGroup = entity.GetType().Name;
            var localeKey = property.Name;
            var entityId = entity.Id;
            resultText = (await _localizedPropertyRepository.Table
                .Where(lp => lp.EntityId == entityId && lp.LanguageId == langId && lp.LocaleKeyGroup == keyGroup && lp.LocaleKey == localeKey)
                .FirstOrDefaultAsync())?.LocaleValue;

            if (!string.IsNullOrEmpty(resultText))
                result = ValueText.FromText(resultText, default(TPropType));
        }

        if (string.IsNullOrEmpty(resultText) && returnDefaultValue)
            result = keySelector.Compile()(entity);

        return result;
    }

    /// <summary>The id of the first published language by display order, or 0 where there is none.</summary>
    protected virtual int GetWorkingLanguageId()
    {
        return _languageRepository.Table
            .Where(l => l.Published)
            .OrderBy(l => l.DisplayOrder).ThenBy(l => l.Id)
            .Select(l => l.Id)
            .FirstOrDefault();
    }

    protected static PropertyInfo PropertyOf<TEntity, TPropType>(Expression<Func<TEntity, TPropType>> keySelector)
    {
        var body = keySelector.Body is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : keySelector.Body;
        if (body is MemberExpression { Member: PropertyInfo property })
            return property;
        throw new ArgumentException($"Expression '{keySelector}' does not name a property.", nameof(keySelector));
    }
}
