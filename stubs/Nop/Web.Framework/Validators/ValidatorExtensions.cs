// Stand-in for the Nop platform's ValidatorExtensions: the phone number rule (Nop.Web.Framework).
using System.Text.RegularExpressions;
using FluentValidation;
using Nop.Core.Domain.Customers;

namespace Nop.Web.Framework.Validators;

public static partial class ValidatorExtensions
{
    // An optional leading "+" and 5 to 15 digits, once spaces, dashes, dots and parentheses are taken out.
    private static readonly Regex _phoneNumber = new(@"^\+?[0-9]{5,15}$", RegexOptions.Compiled);

    /// <summary>
    /// The value, when given, must look like a phone number. The stand-in's CustomerSettings has no
    /// phone-number rules, so one fixed pattern is used; an empty value passes (NotEmpty checks that).
    /// </summary>
    public static IRuleBuilderOptions<TModel, string> IsPhoneNumber<TModel>(this IRuleBuilder<TModel, string> ruleBuilder, CustomerSettings customerSettings)
    {
        return ruleBuilder.Must(phoneNumber =>
        {
            if (string.IsNullOrWhiteSpace(phoneNumber))
                return true;

            var digits = Regex.Replace(phoneNumber.Trim(), @"[\s\-\.\(\)]", string.Empty);
            return _phoneNumber.IsMatch(digits);
        });
    }
}
