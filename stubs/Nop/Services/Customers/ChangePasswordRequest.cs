// Stand-in for the Nop platform's ChangePasswordRequest (Nop.Services).
using Nop.Core.Domain.Customers;

namespace Nop.Services.Customers;

public partial class ChangePasswordRequest
{
    public ChangePasswordRequest(string email, bool validateRequest, PasswordFormat newPasswordFormat, string newPassword,
        string oldPassword = "", string hashedPasswordFormat = null)
    {
        Email = email;
        ValidateRequest = validateRequest;
        NewPasswordFormat = newPasswordFormat;
        NewPassword = newPassword;
        OldPassword = oldPassword;
        HashedPasswordFormat = hashedPasswordFormat;
    }

    public string Email { get; set; }

    /// <summary>Whether the old password must match before the new one is stored.</summary>
    public bool ValidateRequest { get; set; }

    public PasswordFormat NewPasswordFormat { get; set; }

    public string NewPassword { get; set; }

    public string OldPassword { get; set; }

    /// <summary>Hash algorithm name for <see cref="PasswordFormat.Hashed"/>; SHA512 when null.</summary>
    public string HashedPasswordFormat { get; set; }
}
