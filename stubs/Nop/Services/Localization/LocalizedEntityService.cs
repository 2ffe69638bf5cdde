// Stand-in for the Nop platform's localized entity service: an entity property's text per language in the localized property table (Nop.Services).
using System.Linq.Expressions;
using System.Reflection;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Data;

namespace Nop.Services.Localization;

/// <summary>
/// A row is keyed by entity id, language, key group (the entity's type name) and key (the
/// property name). Saving an empty value removes the row.
/// </summary>
public partial class LocalizedEntityService : ILocalizedEntityService
{
    private readonly IRepository<LocalizedProperty> _localizedPropertyRepository;

    public LocalizedEntityService(IRepository<LocalizedProperty> localizedPropertyRepository)
    {
        _localizedPropertyRepository = localizedPropertyRepository;
    }

    public virtual async Task SaveLocalizedValueAsync<T>(T entity, Expression<Func<T, string>> keySelector, string localeValue, int languageId)
        where T : BaseEntity, ILocalizedEntity
    {
        ArgumentNullException.ThrowIfNull(entity);
        ArgumentNullException.ThrowIfNull(keySelector);
        if (keySelector.Body is not MemberExpression { Member: PropertyInfo property })
            throw new ArgumentException($"Expression '{keySelector}' does not name a property.", nameof(keySelector));

        var keyGroup = entity.GetType().Name;
        var key = property.Name;
        var entityId = entity.Id;

        var row = await _localizedPropertyRepository.Table
            .Where(lp => lp.EntityId == entityId && lp.LanguageId == languageId && lp.LocaleKeyGroup == keyGroup && lp.LocaleKey == key)
            .FirstOrDefaultAsync();

        if (row != null)
        {
            if (string.IsNullOrWhiteSpace(localeValue))
            {
                await _localizedPropertyRepository.DeleteAsync(row);
                return;
            }

            row.LocaleValue = localeValue;
            await _localizedPropertyRepository.UpdateAsync(row);
            return;
        }

        if (string.IsNullOrWhiteSpace(localeValue))
            return;

        await _localizedPropertyRepository.InsertAsync(new LocalizedProperty
        {
            EntityId = entityId,
            LanguageId = languageId,
            LocaleKeyGroup = keyGroup,
            LocaleKey = key,
            LocaleValue = localeValue
        });
    }
}
