// Stand-in for the Nop platform's message token provider: store and customer tokens, and absolute URLs for named routes (Nop.Services).
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Core.Domain;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Payments;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Tax;
using Nop.Core.Events;
using Nop.Core.Infrastructure;
using Nop.Services.Blogs;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.News;
using Nop.Services.Orders;
using Nop.Services.Payments;
using Nop.Services.Seo;
using Nop.Services.Shipping;
using Nop.Services.Stores;
using Nop.Services.Vendors;

#pragma warning disable ASPDEPR006 // IActionContextAccessor is the platform's (and the plug-in's) constructor argument.

namespace Nop.Services.Messages;

/// <summary>
/// Takes the platform's full set of constructor arguments, as the plug-in's derived provider
/// passes them; only the store, customer, generic attribute and URL ones are used here.
/// </summary>
public partial class MessageTokenProvider : IMessageTokenProvider
{
    private readonly IActionContextAccessor _actionContextAccessor;
    private readonly ICustomerService _customerService;
    private readonly IEventPublisher _eventPublisher;
    private readonly IGenericAttributeService _genericAttributeService;
    private readonly IStoreContext _storeContext;
    private readonly IStoreService _storeService;
    private readonly IUrlHelperFactory _urlHelperFactory;

    public MessageTokenProvider(CatalogSettings catalogSettings,
        CurrencySettings currencySettings,
        IActionContextAccessor actionContextAccessor,
        IAddressAttributeFormatter addressAttributeFormatter,
        IAddressService addressService,
        IBlogService blogService,
        ICountryService countryService,
        ICurrencyService currencyService,
        ICustomerAttributeFormatter customerAttributeFormatter,
        ICustomerService customerService,
        IDateTimeHelper dateTimeHelper,
        IEventPublisher eventPublisher,
        IGenericAttributeService genericAttributeService,
        IGiftCardService giftCardService,
        IHtmlFormatter htmlFormatter,
        ILanguageService languageService,
        ILocalizationService localizationService,
        INewsService newsService,
        IOrderService orderService,
        IPaymentPluginManager paymentPluginManager,
        IPaymentService paymentService,
        IPriceFormatter priceFormatter,
        IProductService productService,
        IRewardPointService rewardPointService,
        IShipmentService shipmentService,
        IStateProvinceService stateProvinceService,
        IStoreContext storeContext,
        IStoreService storeService,
        IUrlHelperFactory urlHelperFactory,
        IUrlRecordService urlRecordService,
        IVendorAttributeFormatter vendorAttributeFormatter,
        IWorkContext workContext,
        MessageTemplatesSettings templatesSettings,
        PaymentSettings paymentSettings,
        StoreInformationSettings storeInformationSettings,
        TaxSettings taxSettings)
    {
        _actionContextAccessor = actionContextAccessor;
        _customerService = customerService;
        _eventPublisher = eventPublisher;
        _genericAttributeService = genericAttributeService;
        _storeContext = storeContext;
        _storeService = storeService;
        _urlHelperFactory = urlHelperFactory;
    }

    /// <summary>
    /// The absolute URL of a named route: the route's path (from the current action context's URL
    /// helper, or from the app's LinkGenerator where there is no request, as in scheduled tasks)
    /// after the store's URL.
    /// </summary>
    protected virtual async Task<string> RouteUrlAsync(int storeId = 0, string routeName = null, object routeValues = null)
    {
        var store = await GetStoreAsync(storeId);
        var actionContext = _actionContextAccessor?.ActionContext;

        string path = null;
        if (actionContext != null)
            path = _urlHelperFactory.GetUrlHelper(actionContext).RouteUrl(new UrlRouteContext { RouteName = routeName, Values = routeValues });
        else
        {
            try
            {
                path = EngineContext.Current.Resolve<LinkGenerator>()?.GetPathByRouteValues(routeName, routeValues);
            }
            catch (Exception exception) when (exception is InvalidOperationException or NullReferenceException)
            {
                // No service provider: the URL is the store's URL alone.
            }
        }

        path ??= string.Empty;
        if (Uri.TryCreate(path, UriKind.Absolute, out var absolute) && absolute.Scheme.StartsWith("http"))
            return path;

        var baseUrl = store?.Url;
        if (string.IsNullOrEmpty(baseUrl) && actionContext != null)
        {
            var request = actionContext.HttpContext.Request;
            baseUrl = $"{request.Scheme}://{request.Host}";
        }

        return string.IsNullOrEmpty(baseUrl) ? path : $"{baseUrl.TrimEnd('/')}/{path.TrimStart('/')}";
    }

    public virtual async Task AddStoreTokensAsync(IList<Token> tokens, Store store, EmailAccount emailAccount)
    {
        ArgumentNullException.ThrowIfNull(tokens);
        ArgumentNullException.ThrowIfNull(store);

        // This stub adds only three store tokens and uses the store's name as stored, while the
        // platform localizes the name and also adds company and social-network tokens.
        tokens.Add(new Token("Store.Name", store.Name));
        tokens.Add(new Token("Store.URL", store.Url, true));
        tokens.Add(new Token("Store.Email", emailAccount?.Email));

        await _eventPublisher.EntityTokensAddedAsync(store, tokens);
    }

    public virtual async Task AddCustomerTokensAsync(IList<Token> tokens, Customer customer)
    {
        ArgumentNullException.ThrowIfNull(tokens);
        ArgumentNullException.ThrowIfNull(customer);

        // This stub adds only these five customer tokens, while the platform also adds tokens such
        // as the VAT number, custom attributes and the password recovery and account activation
        // URLs.
        tokens.Add(new Token("Customer.Email", customer.Email));
        tokens.Add(new Token("Customer.Username", customer.Username));
        tokens.Add(new Token("Customer.FirstName", await _genericAttributeService.GetAttributeAsync<string>(customer, NopCustomerDefaults.FirstNameAttribute)));
        tokens.Add(new Token("Customer.LastName", await _genericAttributeService.GetAttributeAsync<string>(customer, NopCustomerDefaults.LastNameAttribute)));
        tokens.Add(new Token("Customer.FullName", await _customerService.GetCustomerFullNameAsync(customer)));

        await _eventPublisher.EntityTokensAddedAsync(customer, tokens);
    }

    /// <summary>Any template may use the store tokens.</summary>
    public virtual IEnumerable<string> GetTokenGroups(MessageTemplate messageTemplate)
    {
        // This stub gives the same single group for every template, while the platform picks the
        // groups by the template's name.
        return new[] { TokenGroupNames.StoreTokens };
    }

    protected virtual async Task<Store> GetStoreAsync(int storeId)
    {
        if (storeId > 0)
            return await _storeService.GetStoreByIdAsync(storeId);

        try
        {
            var current = await _storeContext.GetCurrentStoreAsync();
            if (current != null)
                return current;
        }
        catch (InvalidOperationException)
        {
            // No request (a scheduled task): fall back to the first store.
        }

        return (await _storeService.GetAllStoresAsync()).FirstOrDefault();
    }
}
