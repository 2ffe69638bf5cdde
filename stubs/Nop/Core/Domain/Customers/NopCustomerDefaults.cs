// Stand-in for the Nop platform's NopCustomerDefaults, role names and customer attribute keys (Nop.Core).
namespace Nop.Core.Domain.Customers;

public static partial class NopCustomerDefaults
{
    /// <summary>
    /// nopCommerce's class also holds many more names and cache keys; only these are kept.
    /// </summary>
    public static string AdministratorsRoleName => "Administrators";
    public static string RegisteredRoleName => "Registered";
    public static string GuestsRoleName => "Guests";

    public static string FirstNameAttribute => "FirstName";
    public static string LastNameAttribute => "LastName";
    public static string CompanyAttribute => "Company";
    public static string StreetAddressAttribute => "StreetAddress";
    public static string StreetAddress2Attribute => "StreetAddress2";
    public static string ZipPostalCodeAttribute => "ZipPostalCode";
    public static string CityAttribute => "City";
    public static string CountyAttribute => "County";
    public static string CountryIdAttribute => "CountryId";
    public static string StateProvinceIdAttribute => "StateProvinceId";
    public static string PhoneAttribute => "Phone";
    public static string LanguageIdAttribute => "LanguageId";
}
