// Stand-in for the Nop platform's generic attribute service: values kept as text in the generic attribute table (Nop.Services).
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Data;

namespace Nop.Services.Common;

/// <summary>
/// An attribute belongs to an entity by its id and key group (the entity's type name), and to a
/// store (0 for all stores). Values are stored as invariant text.
/// </summary>
public partial class GenericAttributeService : IGenericAttributeService
{
    private readonly IRepository<GenericAttribute> _genericAttributeRepository;

    public GenericAttributeService(IRepository<GenericAttribute> genericAttributeRepository)
    {
        _genericAttributeRepository = genericAttributeRepository;
    }

    public virtual async Task DeleteAttributeAsync(GenericAttribute attribute)
    {
        ArgumentNullException.ThrowIfNull(attribute);
        await _genericAttributeRepository.DeleteAsync(attribute);
    }

    public virtual async Task<IList<GenericAttribute>> GetAttributesForEntityAsync(int entityId, string keyGroup)
    {
        // Queries the table on every call, while the platform serves this list from its short-term
        // cache per entity and key group, so repeated reads in one request cost one query there.
        return await _genericAttributeRepository.Table
            .Where(ga => ga.EntityId == entityId && ga.KeyGroup == keyGroup)
            .ToListAsync();
    }

    public virtual Task<TPropType> GetAttributeAsync<TPropType>(BaseEntity entity, string key, int storeId = 0, TPropType defaultValue = default)
    {
        ArgumentNullException.ThrowIfNull(entity);
        return GetAttributeAsync(entity.Id, KeyGroupOf(entity.GetType()), key, storeId, defaultValue);
    }

    public virtual Task<TPropType> GetAttributeAsync<TEntity, TPropType>(int entityId, string key, int storeId = 0, TPropType defaultValue = default)
        where TEntity : BaseEntity
    {
        return GetAttributeAsync(entityId, KeyGroupOf(typeof(TEntity)), key, storeId, defaultValue);
    }

    public virtual async Task SaveAttributeAsync<TPropType>(BaseEntity entity, string key, TPropType value, int storeId = 0)
    {
        ArgumentNullException.ThrowIfNull(entity);
        ArgumentNullException.ThrowIfNull(key);

        var keyGroup = KeyGroupOf(entity.GetType());
        var text = ValueText.ToText(value);
        var attribute = (await GetAttributesForEntityAsync(entity.Id, keyGroup))
            .FirstOrDefault(ga => ga.StoreId == storeId && ga.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));

        if (attribute != null)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                await _genericAttributeRepository.DeleteAsync(attribute);
                return;
            }

            attribute.Value = text;
            attribute.CreatedOrUpdatedDateUTC = DateTime.UtcNow;
            await _genericAttributeRepository.UpdateAsync(attribute);
            return;
        }

        if (string.IsNullOrWhiteSpace(text))
            return;

        await _genericAttributeRepository.InsertAsync(new GenericAttribute
        {
            EntityId = entity.Id,
            KeyGroup = keyGroup,
            Key = key,
            Value = text,
            StoreId = storeId,
            CreatedOrUpdatedDateUTC = DateTime.UtcNow
        });
    }

    protected virtual async Task<TPropType> GetAttributeAsync<TPropType>(int entityId, string keyGroup, string key, int storeId, TPropType defaultValue)
    {
        var attribute = (await GetAttributesForEntityAsync(entityId, keyGroup))
            .FirstOrDefault(ga => ga.StoreId == storeId && ga.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));

        if (attribute == null || string.IsNullOrEmpty(attribute.Value))
            return defaultValue;

        return ValueText.FromText(attribute.Value, defaultValue);
    }

    /// <summary>The key group of an entity type: its name.</summary>
    protected static string KeyGroupOf(Type entityType) => entityType.Name;
}
