// Stand-in for the Nop platform's country, state/province and currency service interfaces, with empty implementations for the host to register; nothing of them is called here (Nop.Services).
namespace Nop.Services.Directory;

public partial interface ICountryService
{
}

public partial interface IStateProvinceService
{
}

public partial interface ICurrencyService
{
}

public partial class CountryService : ICountryService
{
}

public partial class StateProvinceService : IStateProvinceService
{
}

public partial class CurrencyService : ICurrencyService
{
}
