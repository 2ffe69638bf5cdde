/*
 * Checks that the admin finishing pages render and save: the list page carries its grid data URL,
 * the create page offers save-and-continue, and a create posted with that button redirects to an
 * edit page showing the saved name and the field label's resource key.
 */
using System.Net;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class ViewTests
{
    private readonly HostFixture _host;

    public ViewTests(HostFixture host)
    {
        _host = host;
    }

    [Fact]
    public async Task ListCreateAndEditPagesRenderAndSave()
    {
        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        Assert.Contains("data-url=\"/Admin/ElevFinishing/List\"", await admin.GetStringAsync("/Admin/ElevFinishing/List"));
        Assert.Contains("name=\"save-continue\"", await admin.GetStringAsync("/Admin/ElevFinishing/Create"));

        var created = await admin.PostAsync("/Admin/ElevFinishing/Create", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["Name"] = "Brushed steel", ["FullDescription"] = "cabin walls", ["save-continue"] = ""
        }));
        Assert.Equal(HttpStatusCode.Redirect, created.StatusCode);

        // The redirect's Location is the new item's edit page.
        var edit = await admin.GetStringAsync(created.Headers.Location.OriginalString);
        Assert.Contains("value=\"Brushed steel\"", edit);
        Assert.Contains("Plugins.FenriNia.Ixtetia.Admin.Name", edit);
    }
}
