/*
 * Checks the host after start-up. The first test counts what installation created, runs
 * Installation a second time against the same database and expects no new permissions or message
 * templates. It then checks the admin menu and the build-type grid, and that a customer without
 * rights is redirected to the access-denied page. The other tests post the plug-in's settings form
 * and read it back, and create a customer with two roles through the quote screen's popup.
 */
using System.Net;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class StartTests
{
    private readonly HostFixture _host;

    public StartTests(HostFixture host)
    {
        _host = host;
    }

    [Fact]
    public async Task StartInstallsThePluginOnceAndServesItsScreens()
    {
        // These counts cover whole tables, so anything else that adds a template, a task or an
        // ixtetiasettings entry changes what they expect.
        Assert.Equal(31L, Convert.ToInt64(await _host.ScalarAsync("SELECT COUNT(*) FROM MessageTemplate")));
        Assert.Equal(3L, Convert.ToInt64(await _host.ScalarAsync("SELECT COUNT(*) FROM ScheduleTask")));
        Assert.Equal(7L, Convert.ToInt64(await _host.ScalarAsync("SELECT COUNT(*) FROM Setting WHERE Name LIKE 'ixtetiasettings.%'")));
        // The permission total is not fixed; it is taken before the second run so the run can be
        // compared against it.
        var permissions = Convert.ToInt64(await _host.ScalarAsync("SELECT COUNT(*) FROM PermissionRecord"));

        //a second start against the same database installs nothing again
        await new Installation(_host.ConnectionString, _host.Factory.Services, typeof(Nop.Services.Configuration.ISettingService).Assembly, typeof(IxtetiaSettings).Assembly).RunAsync();
        Assert.Equal(permissions, Convert.ToInt64(await _host.ScalarAsync("SELECT COUNT(*) FROM PermissionRecord")));
        Assert.Equal(31L, Convert.ToInt64(await _host.ScalarAsync("SELECT COUNT(*) FROM MessageTemplate")));

        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        // The menu entry is found by its data-menu attribute in the admin page HTML.
        Assert.Contains("data-menu=\"elev_build_type\"", await admin.GetStringAsync("/Admin"));

        // Inserted directly so the grid has a known row; ScalarAsync's result is ignored.
        await _host.ScalarAsync("INSERT INTO elev_build_type (Name, FullDescription) VALUES ('Villa', 'two floors')");
        // Start 0 and Length 10 ask for the first page of at most ten rows.
        var grid = await admin.PostAsync("/Admin/ElevBuildType/List", new FormUrlEncodedContent(new Dictionary<string, string> { ["Start"] = "0", ["Length"] = "10" }));
        // The quotes require Villa to appear as a whole JSON string value in the response.
        Assert.Contains("\"Villa\"", await grid.Content.ReadAsStringAsync());

        var customer = await _host.SignInAsync(Installation.RegisteredCustomerEmail);
        // The redirect is seen directly because auto-redirect is off. Only the start of its
        // Location is compared, so any query string after the path is not checked.
        var denied = await customer.GetAsync("/Admin/ElevBank/List");
        Assert.Equal(HttpStatusCode.Redirect, denied.StatusCode);
        Assert.StartsWith("/Admin/Security/AccessDenied", denied.Headers.Location.OriginalString);
    }

    [Fact]
    public async Task SettingsPageSavesAChangeThatTheNextVisitShows()
    {
        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        var saved = await admin.PostAsync("/Admin/Ixtetia/Configure", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["QuoteAutomaticNumbering"] = "true",
            ["QuoteStartNumber"] = "9100",
            ["InstallContractStartNumber"] = "5000",
            ["MaintenanceContractStartNumber"] = "3000",
            ["save"] = ""
        }));
        // Expects OK rather than a redirect, so the save is expected to render the page again.
        Assert.Equal(HttpStatusCode.OK, saved.StatusCode);

        // A fresh GET must show the saved start number as an input value.
        Assert.Contains("value=\"9100\"", await admin.GetStringAsync("/Admin/Ixtetia/Configure"));
    }

    [Fact]
    public async Task QuickCustomerPopupGivesTheChosenRolesBesideRegistered()
    {
        // Role ids are read as objects and formatted into strings. If Registered has id 3 and the
        // owner role has id 7, the expected text is "3,7". Because ORDER BY sorts the ids
        // ascending, this assertion expects Registered's id to be the smaller one.
        var registered = await _host.ScalarAsync("SELECT Id FROM CustomerRole WHERE SystemName = 'Registered'");
        var owner = await _host.ScalarAsync($"SELECT Id FROM CustomerRole WHERE SystemName = '{IxtetiaDefaults.OwnerRoleName}'");

        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        // The indexed names [0] and [1] are read by model binding as one list of role ids.
        var saved = await admin.PostAsync("/Admin/ElevQuote/CreateCustomerPopup", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["Email"] = "quick.owner@ixtetia.local",
            ["Active"] = "true",
            ["SelectedCustomerRoleIds[0]"] = $"{registered}",
            ["SelectedCustomerRoleIds[1]"] = $"{owner}"
        }));
        Assert.Equal(HttpStatusCode.OK, saved.StatusCode);

        Assert.Equal($"{registered},{owner}", await _host.ScalarAsync("SELECT GROUP_CONCAT(m.CustomerRoleId ORDER BY m.CustomerRoleId) FROM CustomerCustomerRoleMapping m " +
            "JOIN Customer c ON c.Id = m.CustomerId WHERE c.Email = 'quick.owner@ixtetia.local'"));
    }
}
