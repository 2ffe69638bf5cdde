// Stand-in for the Nop platform's installation: schema, the platform's own data, and the plug-in's install.
using System.Reflection;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Stores;
using Nop.Data;
using Nop.Data.Migrations;
using Nop.Plugin.FenriNia.Ixtetia;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Plugins;
using Nop.Services.Security;

namespace Nop.Host;

/// <summary>
/// Applies the migrations, seeds the platform's own data once and installs the plug-in once.
/// </summary>
public class Installation
{
    #region Fields

    /// <summary>The settings row that records the installed plug-ins.</summary>
    public const string InstalledPluginsSettingName = "host.installedplugins";

    public const string AdministratorEmail = "admin@ixtetia.local";
    public const string RegisteredCustomerEmail = "customer@ixtetia.local";

    private readonly string _connectionString;
    private readonly IServiceProvider _services;
    private readonly Assembly _platformAssembly;
    private readonly Assembly _pluginAssembly;

    #endregion

    #region Ctor

    public Installation(string connectionString, IServiceProvider services, Assembly platformAssembly, Assembly pluginAssembly)
    {
        _connectionString = connectionString;
        _services = services;
        _platformAssembly = platformAssembly;
        _pluginAssembly = pluginAssembly;
    }

    #endregion

    #region Utilities

    private static async Task<CustomerRole> InsertRoleAsync(IRepository<CustomerRole> roleRepository, string systemName)
    {
        var role = await roleRepository.Table.FirstOrDefaultAsync(r => r.SystemName == systemName);
        if (role != null)
            return role;

        role = new CustomerRole { Name = systemName, SystemName = systemName, Active = true, IsSystemRole = true };
        await roleRepository.InsertAsync(role);
        return role;
    }

    private static async Task<Customer> InsertCustomerAsync(IServiceProvider services, string email, string firstName, string lastName, params CustomerRole[] roles)
    {
        var customerRepository = services.GetRequiredService<IRepository<Customer>>();
        var mappingRepository = services.GetRequiredService<IRepository<CustomerCustomerRoleMapping>>();
        var genericAttributeService = services.GetRequiredService<IGenericAttributeService>();

        var customer = new Customer
        {
            CustomerGuid = Guid.NewGuid(),
            Email = email,
            Username = email,
            Active = true,
            RegisteredInStoreId = 1,
            CreatedOnUtc = DateTime.UtcNow,
            LastActivityDateUtc = DateTime.UtcNow
        };
        await customerRepository.InsertAsync(customer);
        foreach (var role in roles)
            await mappingRepository.InsertAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = role.Id });
        await genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.FirstNameAttribute, firstName);
        await genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.LastNameAttribute, lastName);
        return customer;
    }

    /// <summary>
    /// The platform's own data: one store, one language, an e-mail account, the roles and the
    /// platform's permissions, an administrator with an address, a registered customer and a few products.
    /// </summary>
    private static async Task SeedAsync(IServiceProvider services)
    {
        var storeRepository = services.GetRequiredService<IRepository<Store>>();
        // Seeding stops as soon as any store row exists, so a database that already has one keeps
        // its data; this seed is far smaller than the platform's installation, which also adds
        // countries, currencies, message templates and many settings.
        if (storeRepository.Table.Any())
            return;

        var language = new Language { Name = "English", LanguageCulture = "en-US", UniqueSeoCode = "en", Published = true, DisplayOrder = 1 };
        await services.GetRequiredService<IRepository<Language>>().InsertAsync(language);
        await storeRepository.InsertAsync(new Store { Name = "Ixtetia", Url = "http://127.0.0.1:5080/", Hosts = "127.0.0.1", DefaultLanguageId = language.Id, DisplayOrder = 1 });

        var emailAccount = new EmailAccount { Email = "office@ixtetia.local", DisplayName = "Ixtetia", Host = "127.0.0.1", Port = 25, Username = "office@ixtetia.local" };
        await services.GetRequiredService<IRepository<EmailAccount>>().InsertAsync(emailAccount);

        var settingService = services.GetRequiredService<ISettingService>();
        await settingService.SaveSettingAsync(new EmailAccountSettings { DefaultEmailAccountId = emailAccount.Id });
        var localizationSettings = await settingService.LoadSettingAsync<LocalizationSettings>();
        localizationSettings.DefaultAdminLanguageId = language.Id;
        await settingService.SaveSettingAsync(localizationSettings);

        var roleRepository = services.GetRequiredService<IRepository<CustomerRole>>();
        var administrators = await InsertRoleAsync(roleRepository, NopCustomerDefaults.AdministratorsRoleName);
        var registered = await InsertRoleAsync(roleRepository, NopCustomerDefaults.RegisteredRoleName);
        await InsertRoleAsync(roleRepository, NopCustomerDefaults.GuestsRoleName);
        foreach (var roleName in new[]
        {
            IxtetiaDefaults.MaintenanceRoleName, IxtetiaDefaults.OwnerRoleName, IxtetiaDefaults.InstallaionsRoleName,
            IxtetiaDefaults.InstallCustomersRoleName, IxtetiaDefaults.MaintenanceCustomersRoleName, IxtetiaDefaults.PurchaesesRoleName,
            IxtetiaDefaults.CustomerSupportRoleName, IxtetiaDefaults.SupportRoleName, IxtetiaDefaults.ContractsRoleName
        })
            await InsertRoleAsync(roleRepository, roleName);
        await services.GetRequiredService<IPermissionService>().InstallPermissionsAsync(new StandardPermissionProvider());

        var administrator = await InsertCustomerAsync(services, AdministratorEmail, "Site", "Administrator", administrators, registered);
        var address = new Address
        {
            FirstName = "Site", LastName = "Administrator", Email = AdministratorEmail, Company = "Ixtetia",
            City = "Riyadh", Address1 = "King Fahd Road 1", ZipPostalCode = "11564", PhoneNumber = "0110000000", CreatedOnUtc = DateTime.UtcNow
        };
        await services.GetRequiredService<IRepository<Address>>().InsertAsync(address);
        await services.GetRequiredService<IRepository<CustomerAddressMapping>>().InsertAsync(new CustomerAddressMapping { CustomerId = administrator.Id, AddressId = address.Id });
        await InsertCustomerAsync(services, RegisteredCustomerEmail, "Registered", "Customer", registered);

        var productRepository = services.GetRequiredService<IRepository<Product>>();
        foreach (var (name, sku, price) in new[]
        {
            ("Traction machine", "MCH-01", 4200m), ("Cabin door", "DOR-01", 950m), ("Guide rail", "RAL-01", 120m),
            ("Landing push button", "BTN-01", 35m), ("Safety gear", "SFG-01", 610m)
        })
            await productRepository.InsertAsync(new Product
            {
                Name = name, Sku = sku, Price = price, StockQuantity = 20, Published = true,
                CreatedOnUtc = DateTime.UtcNow, UpdatedOnUtc = DateTime.UtcNow
            });
    }

    /// <summary>
    /// As a store owner would in the access screen: Administrators get every record of the
    /// plug-in, Registered the customer-side ones.
    /// </summary>
    private static async Task GrantPermissionsAsync(IServiceProvider services)
    {
        var roleRepository = services.GetRequiredService<IRepository<CustomerRole>>();
        var recordRepository = services.GetRequiredService<IRepository<PermissionRecord>>();
        var mappingRepository = services.GetRequiredService<IRepository<PermissionRecordCustomerRoleMapping>>();
        var administrators = roleRepository.Table.First(r => r.SystemName == NopCustomerDefaults.AdministratorsRoleName);
        var registered = roleRepository.Table.First(r => r.SystemName == NopCustomerDefaults.RegisteredRoleName);

        var customerSide = new[]
        {
            SupportRequestsPermissionProvider.ManageSignContractQuoteInstalmentsReceiptReport.SystemName,
            SupportRequestsPermissionProvider.ManageMaintenanceContractCardEditVisit.SystemName
        };
        var systemNames = new SupportRequestsPermissionProvider().GetPermissions().Select(p => p.SystemName).Distinct().ToList();
        foreach (var record in await recordRepository.Table.Where(r => systemNames.Contains(r.SystemName)).ToListAsync())
        {
            var roles = customerSide.Contains(record.SystemName) ? new[] { administrators, registered } : new[] { administrators };
            foreach (var role in roles)
            {
                var recordId = record.Id;
                var roleId = role.Id;
                if (!mappingRepository.Table.Any(m => m.PermissionRecordId == recordId && m.CustomerRoleId == roleId))
                    await mappingRepository.InsertAsync(new PermissionRecordCustomerRoleMapping { PermissionRecordId = recordId, CustomerRoleId = roleId });
            }
        }
    }

    #endregion

    #region Methods

    public async Task RunAsync()
    {
        NopMigrationRunner.MigrateUp(_connectionString, _services, _platformAssembly);
        using (var scope = _services.CreateScope())
            await SeedAsync(scope.ServiceProvider);

        DataSettingsManager.SetDatabaseInstalled(true);
        NopMigrationRunner.MigrateUp(_connectionString, _services, _pluginAssembly);

        using (var scope = _services.CreateScope())
        {
            var settingRepository = scope.ServiceProvider.GetRequiredService<IRepository<Setting>>();
            // Installed plug-ins are recorded here as one setting row whose value is the plug-in's
            // system name, whereas the platform records them in its plugins file under App_Data;
            // once that row exists, the install and the permission grants are skipped.
            if (settingRepository.Table.Any(s => s.Name == InstalledPluginsSettingName))
                return;

            await scope.ServiceProvider.GetRequiredService<BasePlugin>().InstallAsync();
            await GrantPermissionsAsync(scope.ServiceProvider);
            await settingRepository.InsertAsync(new Setting { Name = InstalledPluginsSettingName, Value = "FenriNia.Ixtetia", StoreId = 0 });
        }
    }

    #endregion
}
