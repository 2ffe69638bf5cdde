// Stand-in helper for the Nop platform's services: turns values into stored text and back, as the platform's CommonHelper.To does (Nop.Services).
using System.ComponentModel;
using System.Globalization;
using System.Text.Json;

namespace Nop.Services;

/// <summary>
/// Text form of stored values (settings, generic attributes, localized properties): the type's
/// TypeConverter with the invariant culture where it has one, JSON otherwise.
/// </summary>
internal static class ValueText
{
    public static string ToText(object value)
    {
        if (value == null)
            return null;
        if (value is string s)
            return s;

        var converter = TypeDescriptor.GetConverter(value.GetType());
        if (converter.CanConvertTo(typeof(string)) && !IsCollection(value.GetType()))
            return converter.ConvertToInvariantString(value);

        return JsonSerializer.Serialize(value, value.GetType());
    }

    public static object FromText(string text, Type type)
    {
        if (type == typeof(string))
            return text;

        var underlying = Nullable.GetUnderlyingType(type);
        if (string.IsNullOrEmpty(text))
            return underlying != null || !type.IsValueType ? null : Activator.CreateInstance(type);

        var target = underlying ?? type;
        if (target.IsEnum)
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number)
                ? Enum.ToObject(target, number)
                : Enum.Parse(target, text, true);

        var converter = TypeDescriptor.GetConverter(target);
        if (converter.CanConvertFrom(typeof(string)) && !IsCollection(target))
            return converter.ConvertFromInvariantString(text);

        return JsonSerializer.Deserialize(text, target);
    }

    public static T FromText<T>(string text, T defaultValue)
    {
        if (text == null)
            return defaultValue;
        try
        {
            return (T)FromText(text, typeof(T));
        }
        catch (Exception exception) when (exception is FormatException or NotSupportedException or ArgumentException or JsonException or InvalidCastException)
        {
            return defaultValue;
        }
    }

    private static bool IsCollection(Type type) =>
        type != typeof(string) && typeof(System.Collections.IEnumerable).IsAssignableFrom(type);
}
