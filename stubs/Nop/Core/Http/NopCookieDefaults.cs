// Stand-in for the Nop platform's NopCookieDefaults (Nop.Core).
namespace Nop.Core.Http;

public static partial class NopCookieDefaults
{
    public static string Prefix => ".Nop";
}
