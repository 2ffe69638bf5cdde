// Stand-in for the Nop platform's tokenizer: %Key% placeholders replaced by token values (Nop.Services).
using System.Net;

namespace Nop.Services.Messages;

/// <summary>
/// Keys are matched exactly (case-sensitively), as the platform does by default; a placeholder
/// that no token names stays in the text as written. Conditional %if% blocks are not supported.
/// </summary>
public partial class Tokenizer : ITokenizer
{
    public virtual string Replace(string template, IEnumerable<Token> tokens, bool htmlEncode)
    {
        if (string.IsNullOrEmpty(template))
            return template ?? string.Empty;
        if (tokens == null)
            return template;

        foreach (var token in tokens)
        {
            if (string.IsNullOrEmpty(token?.Key))
                continue;

            var value = token.Value?.ToString() ?? string.Empty;
            if (htmlEncode && !token.NeverHtmlEncoded)
                value = WebUtility.HtmlEncode(value);

            template = template.Replace($"%{token.Key}%", value, StringComparison.Ordinal);
        }

        return template;
    }
}
