// Stand-in for the Nop platform's URL record service: an entity's slug from the URL record table, else made from its name (Nop.Services).
using Nop.Core;
using Nop.Core.Domain.Seo;
using Nop.Data;

namespace Nop.Services.Seo;

public partial class UrlRecordService : IUrlRecordService
{
    private readonly IRepository<UrlRecord> _urlRecordRepository;

    public UrlRecordService(IRepository<UrlRecord> urlRecordRepository)
    {
        _urlRecordRepository = urlRecordRepository;
    }

    /// <summary>
    /// The active slug for the language (or for all languages, LanguageId 0); where there is none
    /// and returnDefaultValue, a slug made from the entity's Name property.
    /// </summary>
    public virtual async Task<string> GetSeNameAsync<T>(T entity, int? languageId = null, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true)
        where T : BaseEntity, ISlugSupported
    {
        ArgumentNullException.ThrowIfNull(entity);

        var entityName = entity.GetType().Name;
        var entityId = entity.Id;
        var langId = languageId ?? 0;

        var records = await _urlRecordRepository.Table
            .Where(ur => ur.EntityId == entityId && ur.EntityName == entityName && ur.IsActive && (ur.LanguageId == langId || ur.LanguageId == 0))
            .ToListAsync();
        var slug = records.OrderByDescending(ur => ur.LanguageId).ThenByDescending(ur => ur.Id).FirstOrDefault()?.Slug;

        if (string.IsNullOrEmpty(slug) && returnDefaultValue)
            slug = SeName.FromText(entity.GetType().GetProperty("Name")?.GetValue(entity) as string);

        return slug ?? string.Empty;
    }
}
