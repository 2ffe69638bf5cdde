// Stand-in for the Nop platform's start-up: services, database, plug-in install and request pipeline.
using System.Reflection;
using FluentValidation;
using FluentValidation.AspNetCore;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.FileProviders;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Configuration;
using Nop.Core.Domain.Catalog;
using Nop.Core.Events;
using Nop.Core.Infrastructure;
using Nop.Core.Infrastructure.Mapper;
using Nop.Data;
using Nop.Data.Mapping;
using Nop.Data.Migrations;
using Nop.Plugin.FenriNia.Ixtetia;
using Nop.Services.Configuration;
using Nop.Services.Plugins;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Mvc.Routing;

namespace Nop.Host;

/// <summary>
/// Registers the platform's services and the plug-in's, makes the database, installs the
/// plug-in once and builds the request pipeline.
/// </summary>
public class HostStartup
{
    #region Fields

    private readonly IConfiguration _configuration;
    private readonly IWebHostEnvironment _environment;
    private readonly Assembly _platformAssembly = typeof(ISettingService).Assembly;
    private readonly Assembly _pluginAssembly = typeof(IxtetiaSettings).Assembly;
    private readonly List<INopStartup> _pluginStartups = new();

    #endregion

    #region Ctor

    public HostStartup(IConfiguration configuration, IWebHostEnvironment environment)
    {
        _configuration = configuration;
        _environment = environment;
    }

    #endregion

    #region Methods

    public string ConnectionString => _configuration.GetConnectionString("Ixtetia");

    public void ConfigureServices(IServiceCollection services)
    {
        services.AddHttpContextAccessor();
        services.AddSingleton<IActionContextAccessor, ActionContextAccessor>();

        //data
        var dataProvider = new MySqlNopDataProvider(ConnectionString);
        // The data provider is always MySQL, built from the connection string named Ixtetia,
        // whereas the platform chooses SQL Server, MySQL or PostgreSQL from its saved data
        // settings.
        services.AddSingleton<INopDataProvider>(dataProvider);
        services.AddSingleton<IMappingEntityAccessor>(dataProvider);
        services.AddSingleton<IStaticCacheManager, MemoryCacheManager>();
        services.AddSingleton<IEventPublisher, EventPublisher>();
        services.AddSingleton<INopFileProvider>(new NopFileProvider(_environment.ContentRootPath));
        services.AddScoped(typeof(IRepository<>), typeof(EntityRepository<>));

        //the platform's services: each class beside the interface of its name
        foreach (var type in _platformAssembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericType
            && (t.Namespace?.StartsWith("Nop.Services") == true || t.Namespace?.StartsWith("Nop.Web") == true)))
        {
            // Each class is paired only with an interface named "I" plus its own name, so a class
            // without one is not registered and its other interfaces stay unregistered; the
            // platform instead lists its service registrations one by one in its own start-up.
            var service = type.GetInterfaces().FirstOrDefault(i => i.Name == "I" + type.Name);
            if (service != null)
                services.AddScoped(service, type);
        }
        services.AddScoped<IWorkContext, WorkContext>();
        services.AddScoped<IStoreContext, StoreContext>();
        services.AddScoped<IWebHelper, WebHelper>();

        //a challenge (a guest on a customer page) goes to the sign-in stand-in, as the platform's goes to its login page
        services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme)
            .AddCookie(options =>
            {
                options.LoginPath = "/Home/SignIn";
                options.ReturnUrlParameter = "returnUrl";
            });

        //settings are loaded from the settings table
        foreach (var type in _platformAssembly.GetExportedTypes().Concat(_pluginAssembly.GetExportedTypes())
            .Where(t => t.IsClass && !t.IsAbstract && typeof(ISettings).IsAssignableFrom(t)))
            services.AddScoped(type, provider => provider.GetRequiredService<ISettingService>().LoadSettingAsync(type).GetAwaiter().GetResult());

        //the plug-in
        foreach (var type in _pluginAssembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(BasePlugin).IsAssignableFrom(t)))
        {
            services.AddScoped(type);
            services.AddScoped(typeof(BasePlugin), type);
            foreach (var pluginInterface in type.GetInterfaces().Where(i => i.Namespace?.StartsWith("Nop.") == true))
                services.AddScoped(pluginInterface, type);
        }

        var mvc = services.AddControllersWithViews()
            .AddApplicationPart(_pluginAssembly)
            .AddRazorRuntimeCompilation(options => options.FileProviders.Add(new PhysicalFileProvider(AppContext.BaseDirectory)));

        //the plug-in's validators run on model binding
        services.AddFluentValidationAutoValidation();
        foreach (var type in _pluginAssembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract))
        {
            var validated = type.BaseType;
            while (validated != null && !(validated.IsGenericType && validated.GetGenericTypeDefinition() == typeof(AbstractValidator<>)))
                validated = validated.BaseType;
            if (validated != null)
                services.AddScoped(typeof(IValidator<>).MakeGenericType(validated.GetGenericArguments()[0]), type);
        }

        //the plug-in's own start-up
        foreach (var type in _pluginAssembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(INopStartup).IsAssignableFrom(t)))
            _pluginStartups.Add((INopStartup)Activator.CreateInstance(type));
        foreach (var pluginStartup in _pluginStartups.OrderBy(s => s.Order))
            pluginStartup.ConfigureServices(services, _configuration);

        //the plug-in's mapper profiles, and the platform's own map that the plug-in uses
        AutoMapperConfiguration.Init(new AutoMapper.MapperConfiguration(configuration =>
        {
            foreach (var type in _pluginAssembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(IOrderedMapperProfile).IsAssignableFrom(t))
                .Select(t => (IOrderedMapperProfile)Activator.CreateInstance(t)).OrderBy(p => p.Order))
                configuration.AddProfile((AutoMapper.Profile)type);
            configuration.CreateMap<Product, ProductModel>();
        }));

        services.AddHostedService<ScheduleTaskRunner>();
    }

    public async Task ConfigureAsync(WebApplication app)
    {
        EngineContext.Create(app.Services);
        Directory.CreateDirectory(Path.Combine(_environment.ContentRootPath, "wwwroot", "files", "exportimport"));

        // Installation runs on every start here and skips what already exists, while the platform
        // installs only from its installation page, when no database has been set up yet.
        await new Installation(ConnectionString, app.Services, _platformAssembly, _pluginAssembly).RunAsync();

        app.UseStaticFiles();
        app.UseRouting();
        foreach (var pluginStartup in _pluginStartups.OrderBy(s => s.Order))
            pluginStartup.Configure(app);

        foreach (var routeProvider in _pluginAssembly.GetExportedTypes()
            .Where(t => t.IsClass && !t.IsAbstract && typeof(IRouteProvider).IsAssignableFrom(t))
            .Select(t => (IRouteProvider)Activator.CreateInstance(t)).OrderByDescending(p => p.Priority))
            routeProvider.RegisterRoutes(app);
        app.MapAreaControllerRoute("admin", "Admin", "Admin/{controller=Home}/{action=Index}/{id?}");
        app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
    }

    #endregion
}
