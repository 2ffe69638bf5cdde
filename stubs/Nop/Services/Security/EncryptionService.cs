// Stand-in for the Nop platform's encryption service: AES-256 with a key from a passphrase, Base64 output (Nop.Services).
using System.Security.Cryptography;
using System.Text;

namespace Nop.Services.Security;

/// <summary>
/// The AES key is the SHA-256 of the passphrase and the IV the first 16 bytes of its MD5, so the
/// same text and passphrase always give the same cipher text (stored passwords can be compared).
/// With no passphrase given, <see cref="DefaultEncryptionKey"/> is used.
/// </summary>
public partial class EncryptionService : IEncryptionService
{
    /// <summary>The passphrase used when a call gives none; the host may set its own at start.</summary>
    public static string DefaultEncryptionKey { get; set; } = "ixtetia-stand-in-encryption-key";

    public virtual string EncryptText(string plainText, string encryptionPrivateKey = "")
    {
        if (string.IsNullOrEmpty(plainText))
            return plainText;

        using var aes = CreateAes(encryptionPrivateKey);
        var bytes = Encoding.UTF8.GetBytes(plainText);
        return Convert.ToBase64String(aes.EncryptCbc(bytes, aes.IV));
    }

    public virtual string DecryptText(string cipherText, string encryptionPrivateKey = "")
    {
        if (string.IsNullOrEmpty(cipherText))
            return cipherText;

        using var aes = CreateAes(encryptionPrivateKey);
        return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cipherText), aes.IV));
    }

    protected static Aes CreateAes(string passphrase)
    {
        if (string.IsNullOrEmpty(passphrase))
            passphrase = DefaultEncryptionKey;

        var secret = Encoding.UTF8.GetBytes(passphrase);
        var aes = Aes.Create();
        aes.Key = SHA256.HashData(secret);
        aes.IV = MD5.HashData(secret);
        return aes;
    }
}
