// Stand-in for the Nop platform's message Token, a placeholder name and its value (Nop.Services).
namespace Nop.Services.Messages;

public sealed partial class Token
{
    public Token(string key, object value) : this(key, value, false)
    {
    }

    public Token(string key, object value, bool neverHtmlEncoded)
    {
        Key = key;
        Value = value;
        NeverHtmlEncoded = neverHtmlEncoded;
    }

    /// <summary>The name, written as %Key% in a template.</summary>
    public string Key { get; }

    public object Value { get; }

    /// <summary>Whether the value goes into an HTML body as it is (e.g. a URL), not HTML-encoded.</summary>
    public bool NeverHtmlEncoded { get; }

    public override string ToString() => $"{Key}: {Value}";
}
