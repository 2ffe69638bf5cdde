using System.Net;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class MaintenanceCardTests
{
    private readonly HostFixture _host;

    public MaintenanceCardTests(HostFixture host)
    {
        _host = host;
    }

    private async Task<int> InsertCustomerWithRoleAsync(string email)
    {
        var customerId = await _host.InsertRowAsync("Customer", new Dictionary<string, object>
        {
            ["CustomerGuid"] = Guid.NewGuid().ToString(), ["Email"] = email, ["Username"] = email, ["Active"] = true
        });
        await _host.ScalarAsync($"INSERT INTO CustomerCustomerRoleMapping (CustomerId, CustomerRoleId) SELECT {customerId}, Id FROM CustomerRole WHERE SystemName = 'Registered'");
        return customerId;
    }

    [Fact]
    public async Task DeletingACardRemovesOnlyAQuickCardsOwnCustomer()
    {
        var contractCustomerId = await InsertCustomerWithRoleAsync("contract.customer@ixtetia.local");
        var quickCustomerId = await InsertCustomerWithRoleAsync("quick.customer@ixtetia.local");
        // A free card for the contract customer, a quick card for the quick customer. Only the
        // quick card's customer may be removed.
        var freeCardId = await _host.InsertRowAsync("elev_maintenance_card", new Dictionary<string, object> { ["FreeMaintenanceType"] = true, ["CustomerId"] = contractCustomerId });
        var quickCardId = await _host.InsertRowAsync("elev_maintenance_card", new Dictionary<string, object> { ["QuickMaintenanceType"] = true, ["CustomerId"] = quickCustomerId });

        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        foreach (var cardId in new[] { freeCardId, quickCardId })
            Assert.Equal(HttpStatusCode.Redirect, (await admin.PostAsync($"/Admin/ElevMaintenanceCard/Delete/{cardId}", null)).StatusCode);

        // Gives "Deleted:role count". "0:1" means untouched; "1:0" means marked deleted with its
        // roles removed.
        const string STATE_SQL = "SELECT CONCAT(Deleted, ':', (SELECT COUNT(*) FROM CustomerCustomerRoleMapping WHERE CustomerId = Customer.Id)) FROM Customer WHERE Id = {0}";
        Assert.Equal("0:1", await _host.ScalarAsync(string.Format(STATE_SQL, contractCustomerId)));
        Assert.Equal("1:0", await _host.ScalarAsync(string.Format(STATE_SQL, quickCustomerId)));
        // Both cards are deleted whatever their type.
        Assert.Equal(0L, Convert.ToInt64(await _host.ScalarAsync($"SELECT COUNT(*) FROM elev_maintenance_card WHERE Id IN ({freeCardId}, {quickCardId})")));
    }
}
