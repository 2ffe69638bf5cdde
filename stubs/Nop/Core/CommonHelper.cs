// Stand-in for the Nop platform's CommonHelper (Nop.Core).
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Nop.Core;

public static partial class CommonHelper
{
    private static readonly Regex _emailRegex = new(
        @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$",
        RegexOptions.Compiled);

    /// <summary>A string of the given length made of random digits.</summary>
    public static string GenerateRandomDigitCode(int length)
    {
        if (length <= 0)
            return string.Empty;
        var chars = new char[length];
        for (var i = 0; i < length; i++)
            chars[i] = (char)('0' + RandomNumberGenerator.GetInt32(10));
        return new string(chars);
    }

    /// <summary>Whether the text is a well-formed e-mail address.</summary>
    public static bool IsValidEmail(string email)
    {
        if (string.IsNullOrWhiteSpace(email))
            return false;
        return _emailRegex.IsMatch(email.Trim());
    }
}
