// Stand-in for the Nop platform's customer registration service: stores a customer's new password in the format asked for (Nop.Services).
using System.Security.Cryptography;
using System.Text;
using Nop.Core.Domain.Customers;
using Nop.Services.Localization;
using Nop.Services.Security;

namespace Nop.Services.Customers;

public partial class CustomerRegistrationService : ICustomerRegistrationService
{
    private readonly ICustomerService _customerService;
    private readonly IEncryptionService _encryptionService;
    private readonly ILocalizationService _localizationService;

    public CustomerRegistrationService(ICustomerService customerService,
        IEncryptionService encryptionService,
        ILocalizationService localizationService)
    {
        _customerService = customerService;
        _encryptionService = encryptionService;
        _localizationService = localizationService;
    }

    public virtual async Task<ChangePasswordResult> ChangePasswordAsync(ChangePasswordRequest request)
    {
        ArgumentNullException.ThrowIfNull(request);
        var result = new ChangePasswordResult();

        if (string.IsNullOrWhiteSpace(request.Email))
        {
            result.AddError(await _localizationService.GetResourceAsync("Account.ChangePassword.Errors.EmailIsNotProvided"));
            return result;
        }

        if (string.IsNullOrWhiteSpace(request.NewPassword))
        {
            result.AddError(await _localizationService.GetResourceAsync("Account.ChangePassword.Errors.PasswordIsNotProvided"));
            return result;
        }

        var customer = await _customerService.GetCustomerByEmailAsync(request.Email);
        if (customer == null)
        {
            result.AddError(await _localizationService.GetResourceAsync("Account.ChangePassword.Errors.EmailNotFound"));
            return result;
        }

        if (request.ValidateRequest)
        {
            var current = (await _customerService.GetCustomerPasswordsAsync(customer.Id, passwordsToReturn: 1)).FirstOrDefault();
            if (current == null || !PasswordsMatch(current, request.OldPassword, request.HashedPasswordFormat))
            {
                result.AddError(await _localizationService.GetResourceAsync("Account.ChangePassword.Errors.OldPasswordDoesntMatch"));
                return result;
            }
        }

        // The new password is stored without being checked against the customer's recent passwords
        // and without a password-changed event, while the platform does both.
        var customerPassword = new CustomerPassword
        {
            CustomerId = customer.Id,
            PasswordFormat = request.NewPasswordFormat,
            CreatedOnUtc = DateTime.UtcNow
        };

        switch (request.NewPasswordFormat)
        {
            case PasswordFormat.Clear:
                customerPassword.Password = request.NewPassword;
                break;
            case PasswordFormat.Encrypted:
                customerPassword.Password = _encryptionService.EncryptText(request.NewPassword);
                break;
            default:
                customerPassword.PasswordSalt = Convert.ToBase64String(RandomNumberGenerator.GetBytes(5));
                customerPassword.Password = Hash(request.NewPassword, customerPassword.PasswordSalt, request.HashedPasswordFormat);
                break;
        }

        await _customerService.InsertCustomerPasswordAsync(customerPassword);
        return result;
    }

    protected virtual bool PasswordsMatch(CustomerPassword stored, string enteredPassword, string hashedPasswordFormat)
    {
        if (enteredPassword == null)
            return false;

        var entered = stored.PasswordFormat switch
        {
            PasswordFormat.Clear => enteredPassword,
            PasswordFormat.Encrypted => _encryptionService.EncryptText(enteredPassword),
            _ => Hash(enteredPassword, stored.PasswordSalt, hashedPasswordFormat)
        };
        return entered == stored.Password;
    }

    /// <summary>Hex digest of password + salt with the named algorithm (SHA1, SHA256, SHA384 or SHA512; SHA512 by default).</summary>
    protected static string Hash(string password, string salt, string algorithm)
    {
        var data = Encoding.UTF8.GetBytes(password + salt);
        var digest = (algorithm ?? "SHA512").ToUpperInvariant() switch
        {
            "SHA1" => SHA1.HashData(data),
            "SHA256" => SHA256.HashData(data),
            "SHA384" => SHA384.HashData(data),
            _ => SHA512.HashData(data)
        };
        return Convert.ToHexString(digest);
    }
}
