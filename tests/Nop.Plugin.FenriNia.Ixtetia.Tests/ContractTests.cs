/*
 * Integration tests that drive the running host over HTTP as signed-in users, then read the
 * database directly to check what was stored. One test sets contract numbering, seeds contracts,
 * saves an edit and checks the number the create form proposes next. The other posts each customer
 * sign-off form with a changed title and checks that only the approval column changed.
 */
using System.Net;
using System.Text.RegularExpressions;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

/// <summary>
/// Test classes in the "host" collection share one HostFixture instance, given to the constructor.
/// </summary>
[Collection("host")]
public class ContractTests
{
    private readonly HostFixture _host;

    public ContractTests(HostFixture host)
    {
        _host = host;
    }

    /// <summary>
    /// ToDictionary throws on a repeated name, so each field name may appear only once.
    /// </summary>
    private static FormUrlEncodedContent Form(params (string Name, string Value)[] fields) =>
        new(fields.ToDictionary(field => field.Name, field => field.Value));

    [Fact]
    public async Task EditKeepsTheCreationTimeSoTheNextProposedNumberIsUnused()
    {
        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        await admin.PostAsync("/Admin/Ixtetia/Configure", Form(("InstallContractAutomaticNumbering", "true"), ("InstallContractStartNumber", "5000"),
            ("QuoteStartNumber", "9100"), ("MaintenanceContractStartNumber", "3000"), ("save", "")));
        // Moves every existing contract two days back. Of the rows seeded below, 7001 (an hour
        // old) is then the newest and 7000 (a day old) the next.
        await _host.ScalarAsync("UPDATE elev_contract SET CreatedOnUtc = UTC_TIMESTAMP() - INTERVAL 2 DAY");
        var quoteId = await _host.InsertRowAsync("elev_quote", new Dictionary<string, object> { ["StoreId"] = 1 });
        var editedId = await _host.InsertRowAsync("elev_contract", new Dictionary<string, object>
        {
            ["ContractNum"] = "7000", ["QuoteId"] = quoteId, ["StoreId"] = 1, ["CreatedOnUtc"] = DateTime.UtcNow.AddDays(-1)
        });
        await _host.InsertRowAsync("elev_contract", new Dictionary<string, object>
        {
            ["ContractNum"] = "7001", ["QuoteId"] = quoteId, ["StoreId"] = 1, ["CreatedOnUtc"] = DateTime.UtcNow.AddHours(-1)
        });

        await admin.GetStringAsync($"/Admin/ElevContract/Edit/{editedId}");
        // The post includes the key "save" with an empty value, so the form carries the save
        // button's name along with the fields.
        var saved = await admin.PostAsync($"/Admin/ElevContract/Edit/{editedId}", Form(("Id", $"{editedId}"), ("ContractNum", "7000"),
            ("QuoteId", $"{quoteId}"), ("ContractDateUtc", "2026-12-01"), ("save", "")));
        Assert.Equal(HttpStatusCode.Redirect, saved.StatusCode);

        // Expects 7002, the number after 7001. The test's name ties this to the edit keeping
        // 7000's creation time.
        Assert.Contains("value=\"7002\"", await admin.GetStringAsync("/Admin/ElevContract/Create"));
    }

    [Fact]
    public async Task CustomerSignOffSetsOnlyTheApproval()
    {
        var customerId = Convert.ToInt32(await _host.ScalarAsync($"SELECT Id FROM Customer WHERE Email = '{Installation.RegisteredCustomerEmail}'"));
        var contractId = await _host.InsertRowAsync("elev_contract", new Dictionary<string, object> { ["ContractNum"] = "8100", ["Title"] = "Tower", ["CustomerId"] = customerId, ["StoreId"] = 1 });
        var maintenanceContractId = await _host.InsertRowAsync("elev_maintenance_contract", new Dictionary<string, object>
        {
            ["MaintenanceContractNum"] = "3100", ["Title"] = "Tower", ["CustomerId"] = customerId, ["StoreId"] = 1, ["ElevTypeId"] = 1, ["CorporateId"] = 1,
            ["MaintenanceContractDateUtc"] = DateTime.UtcNow, ["MaintenanceContractStartDateUtc"] = DateTime.UtcNow, ["MaintenanceContractEndDateUtc"] = DateTime.UtcNow.AddYears(1)
        });
        // The quote table's date columns are spelled "Qoute" as they stand.
        var quoteId = await _host.InsertRowAsync("elev_quote", new Dictionary<string, object> { ["QuoteId"] = "Q-8100", ["Title"] = "Tower", ["CustomerId"] = customerId, ["StoreId"] = 1, ["QouteStartDateUtc"] = DateTime.UtcNow, ["QouteEndDateUtc"] = DateTime.UtcNow });
        var reportId = await _host.InsertRowAsync("elev_receipt_report", new Dictionary<string, object>
        {
            ["Title"] = "Tower", ["ReportDateUtc"] = DateTime.UtcNow, ["ContractId"] = contractId, ["ElevGenElevatorId"] = await _host.InsertRowAsync("elev_gen_elevator", new Dictionary<string, object>()),
            ["CustomerId"] = customerId, ["CustomerRepresentativeId"] = customerId, ["EnterpriseRepresentativeId"] = customerId
        });
        var customer = await _host.SignInAsync(Installation.RegisteredCustomerEmail);

        foreach (var (controller, table, id) in new[] { ("ElevContract", "elev_contract", contractId), ("ElevMaintenanceContract", "elev_maintenance_contract", maintenanceContractId),
            ("ElevQuote", "elev_quote", quoteId), ("ElevReceiptReport", "elev_receipt_report", reportId) })
        {
            var page = await customer.GetStringAsync($"/Admin/{controller}/EditForCustomer/{id}");
            // Collects the name and HTML-decoded value of each non-checkbox input, keeping the
            // first value per name, so the post replays the form as rendered. Checkboxes are
            // skipped so a box is not posted as checked just because of its value attribute.
            var fields = Regex.Matches(page, "<input (?![^>]*type=\"checkbox\")[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"")
                .GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Value));
            // Title is changed along with the approval.
            fields["Title"] = "Cottage";
            fields["ApprovedByCustomer"] = "true";
            fields["ReturnUrl"] = "/";
            Assert.Equal(HttpStatusCode.Redirect, (await customer.PostAsync($"/Admin/{controller}/EditForCustomer", new FormUrlEncodedContent(fields))).StatusCode);
            // Expects the stored title to still be "Tower" and the approval to be 1, so the
            // sign-off must ignore every posted field except the approval.
            Assert.Equal("Tower:1", await _host.ScalarAsync($"SELECT CONCAT(Title, ':', ApprovedByCustomer) FROM {table} WHERE Id = {id}"));
        }
    }
}
