// Stand-in for the Nop platform's setting service: settings kept in the setting table under "typename.propertyname", lower case (Nop.Services).
using System.Linq.Expressions;
using System.Reflection;
using Nop.Core.Configuration;
using Nop.Core.Domain.Configuration;
using Nop.Data;

namespace Nop.Services.Configuration;

/// <summary>
/// Each public read/write property of a settings class is one row of the setting table, named
/// <c>typename.propertyname</c> in lower case, with its value as invariant text. A row for a
/// store wins over the row for all stores (StoreId 0).
/// </summary>
public partial class SettingService : ISettingService
{
    private readonly IRepository<Setting> _settingRepository;

    public SettingService(IRepository<Setting> settingRepository)
    {
        _settingRepository = settingRepository;
    }

    public virtual async Task<T> LoadSettingAsync<T>(int storeId = 0) where T : ISettings, new()
    {
        return (T)await LoadSettingAsync(typeof(T), storeId);
    }

    public virtual async Task<ISettings> LoadSettingAsync(Type type, int storeId = 0)
    {
        ArgumentNullException.ThrowIfNull(type);
        var settings = (ISettings)Activator.CreateInstance(type);
        var prefix = type.Name.ToLowerInvariant() + ".";

        // Queries the table on every load, while the platform reads settings from a cached
        // dictionary of all settings.
        var rows = await _settingRepository.Table
            .Where(s => s.Name.StartsWith(prefix) && (s.StoreId == 0 || s.StoreId == storeId))
            .ToListAsync();

        foreach (var property in SettingProperties(type))
        {
            var key = KeyOf(type, property.Name);
            var row = rows.Where(s => s.Name.Equals(key, StringComparison.InvariantCultureIgnoreCase))
                .OrderByDescending(s => s.StoreId)
                .FirstOrDefault();
            if (row == null)
                continue;

            try
            {
                property.SetValue(settings, ValueText.FromText(row.Value, property.PropertyType));
            }
            catch (Exception exception) when (exception is FormatException or NotSupportedException or ArgumentException or System.Text.Json.JsonException)
            {
                // A value that does not convert leaves the class's default in place.
            }
        }

        return settings;
    }

    public virtual async Task SaveSettingAsync<T>(T settings, int storeId = 0) where T : ISettings, new()
    {
        ArgumentNullException.ThrowIfNull(settings);
        foreach (var property in SettingProperties(typeof(T)))
            await SetSettingAsync(KeyOf(typeof(T), property.Name), property.GetValue(settings), storeId);
    }

    public virtual async Task SaveSettingAsync<T, TPropType>(T settings, Expression<Func<T, TPropType>> keySelector, int storeId = 0, bool clearCache = true)
        where T : ISettings, new()
    {
        ArgumentNullException.ThrowIfNull(settings);
        var property = PropertyOf(keySelector);
        // clearCache is ignored because nothing is cached here, while in the platform true clears
        // the setting cache after the save.
        await SetSettingAsync(KeyOf(typeof(T), property.Name), property.GetValue(settings), storeId);
    }

    public virtual async Task<bool> SettingExistsAsync<T, TPropType>(T settings, Expression<Func<T, TPropType>> keySelector, int storeId = 0)
        where T : ISettings, new()
    {
        var key = KeyOf(typeof(T), PropertyOf(keySelector).Name);
        var row = await _settingRepository.Table
            .Where(s => s.Name == key && s.StoreId == storeId)
            .FirstOrDefaultAsync();
        return row != null;
    }

    protected virtual async Task SetSettingAsync(string key, object value, int storeId)
    {
        var text = ValueText.ToText(value) ?? string.Empty;
        var row = await _settingRepository.Table
            .Where(s => s.Name == key && s.StoreId == storeId)
            .FirstOrDefaultAsync();

        if (row == null)
        {
            await _settingRepository.InsertAsync(new Setting { Name = key, Value = text, StoreId = storeId });
            return;
        }

        row.Value = text;
        await _settingRepository.UpdateAsync(row);
    }

    protected static string KeyOf(Type settingsType, string propertyName) =>
        (settingsType.Name + "." + propertyName).ToLowerInvariant();

    protected static IEnumerable<PropertyInfo> SettingProperties(Type settingsType) =>
        settingsType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);

    protected static PropertyInfo PropertyOf<T, TPropType>(Expression<Func<T, TPropType>> keySelector)
    {
        ArgumentNullException.ThrowIfNull(keySelector);
        var body = keySelector.Body is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : keySelector.Body;
        if (body is MemberExpression { Member: PropertyInfo property })
            return property;
        throw new ArgumentException($"Expression '{keySelector}' does not name a property.", nameof(keySelector));
    }
}
