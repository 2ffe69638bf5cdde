/*
 * Integration tests for the admin maintenance card actions, which seed rows straight into the
 * database, post to the controller as the administrator and then inspect customers, role mappings,
 * passwords and cards with SQL. One test checks which linked customers a card deletion removes;
 * the other saves quick cards by create and by edit and compares the stored passwords.
 */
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

    /// <summary>
    /// Inserts a bare active customer and gives it the Registered role, returning the new customer
    /// id.
    /// </summary>
    private async Task<int> InsertCustomerWithRoleAsync(string email)
    {
        var customerId = await _host.InsertRowAsync("Customer", new Dictionary<string, object>
        {
            ["CustomerGuid"] = Guid.NewGuid().ToString(), ["Email"] = email, ["Username"] = email, ["Active"] = true
        });
        // ScalarAsync runs an INSERT ... SELECT here; if no role has SystemName Registered, no
        // mapping is added.
        await _host.ScalarAsync($"INSERT INTO CustomerCustomerRoleMapping (CustomerId, CustomerRoleId) SELECT {customerId}, Id FROM CustomerRole WHERE SystemName = 'Registered'");
        return customerId;
    }

    [Fact]
    public async Task DeletingACardRemovesOnlyAQuickCardsOwnCustomer()
    {
        var contractCustomerId = await InsertCustomerWithRoleAsync("contract.customer@ixtetia.local");
        var quickCustomerId = await InsertCustomerWithRoleAsync("quick.customer@ixtetia.local");
        // One free card and one quick card, each linked to its own freshly created customer.
        var freeCardId = await _host.InsertRowAsync("elev_maintenance_card", new Dictionary<string, object> { ["FreeMaintenanceType"] = true, ["CustomerId"] = contractCustomerId });
        var quickCardId = await _host.InsertRowAsync("elev_maintenance_card", new Dictionary<string, object> { ["QuickMaintenanceType"] = true, ["CustomerId"] = quickCustomerId });

        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        foreach (var cardId in new[] { freeCardId, quickCardId })
            Assert.Equal(HttpStatusCode.Redirect, (await admin.PostAsync($"/Admin/ElevMaintenanceCard/Delete/{cardId}", null)).StatusCode);

        // Yields "Deleted:role count" for one customer, so one string checks both the deletion
        // flag and the role mappings.
        const string STATE_SQL = "SELECT CONCAT(Deleted, ':', (SELECT COUNT(*) FROM CustomerCustomerRoleMapping WHERE CustomerId = Customer.Id)) FROM Customer WHERE Id = {0}";
        Assert.Equal("0:1", await _host.ScalarAsync(string.Format(STATE_SQL, contractCustomerId)));
        // The contract customer stays undeleted with its single role, while the quick card's
        // customer is flagged deleted and loses its role mapping.
        Assert.Equal("1:0", await _host.ScalarAsync(string.Format(STATE_SQL, quickCustomerId)));
        // Both card rows themselves are removed whichever type they were.
        Assert.Equal(0L, Convert.ToInt64(await _host.ScalarAsync($"SELECT COUNT(*) FROM elev_maintenance_card WHERE Id IN ({freeCardId}, {quickCardId})")));
    }

    [Fact]
    public async Task EachQuickCardCustomerGetsAPasswordOfItsOwn()
    {
        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        // A free card is seeded so that the edit pass turns an existing card into a quick card.
        var freeCardId = await _host.InsertRowAsync("elev_maintenance_card", new Dictionary<string, object> { ["FreeMaintenanceType"] = true });
        // Create posts Id 0 and Edit posts the seeded id; n keeps names, elevator numbers and
        // emails distinct between the two saves.
        foreach (var (action, n) in new[] { ("Create", 1), ($"Edit/{freeCardId}", 2) })
        {
            var saved = await admin.PostAsync($"/Admin/ElevMaintenanceCard/{action}", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["Id"] = action == "Create" ? "0" : $"{freeCardId}", ["Name"] = $"Card {n}", ["QuickMaintenanceType"] = "true", ["MaintenanceManagerId"] = "1",
                ["TechnianId"] = "1", ["ElevatorNum"] = $"E{n}", ["MaintenanceStartDateUtc"] = "2026-12-01", ["MaintenanceEndDateUtc"] = "2027-12-01",
                ["CustomerFirstName"] = "Quick", ["CustomerFamilyName"] = $"Owner{n}", ["CustomerEmail"] = $"quick{n}@ixtetia.local",
                ["CustomerMobile"] = "0555", ["Address1"] = "1 Road", ["Latitude"] = "24.5", ["Longitude"] = "46.5", ["save"] = string.Empty
            }));
            Assert.Equal(HttpStatusCode.Redirect, saved.StatusCode);
        }

        // A distinct count of 2 shows the two quick card customers were not stored with the same
        // password value.
        Assert.Equal(2L, Convert.ToInt64(await _host.ScalarAsync(
            "SELECT COUNT(DISTINCT p.Password) FROM CustomerPassword p JOIN Customer c ON c.Id = p.CustomerId WHERE c.Email IN ('quick1@ixtetia.local', 'quick2@ixtetia.local')")));
    }
}
