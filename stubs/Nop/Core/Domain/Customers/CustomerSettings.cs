// Stand-in for the Nop platform's CustomerSettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Customers;

public partial class CustomerSettings : ISettings
{
    /// <summary>
    /// Only a handful of nopCommerce's customer settings are kept in this stub.
    /// </summary>
    public PasswordFormat DefaultPasswordFormat { get; set; } = PasswordFormat.Hashed;
    public bool FirstNameEnabled { get; set; } = true;
    public bool LastNameEnabled { get; set; } = true;
    public bool CompanyEnabled { get; set; } = true;
    public bool StreetAddressEnabled { get; set; }
    public bool StreetAddress2Enabled { get; set; }
    public bool ZipPostalCodeEnabled { get; set; }
    public bool CityEnabled { get; set; }
    public bool CountyEnabled { get; set; }
    public bool CountryEnabled { get; set; }
    public bool StateProvinceEnabled { get; set; }
    public bool PhoneEnabled { get; set; }
}
