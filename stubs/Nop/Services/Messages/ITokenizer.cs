// Stand-in for the Nop platform's tokenizer interface, which puts token values into a template (Nop.Services).
namespace Nop.Services.Messages;

public partial interface ITokenizer
{
    /// <summary>
    /// Replaces each %Key% in the template with its token's value, HTML-encoding the value when
    /// htmlEncode is true and the token is not marked as never HTML-encoded.
    /// </summary>
    string Replace(string template, IEnumerable<Token> tokens, bool htmlEncode);
}
