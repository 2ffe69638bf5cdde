using System.Net;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class ContractTests
{
    private readonly HostFixture _host;

    public ContractTests(HostFixture host)
    {
        _host = host;
    }

    /// <summary>
    /// ToDictionary throws on a repeated field name, so each name may appear only once.
    /// </summary>
    private static FormUrlEncodedContent Form(params (string Name, string Value)[] fields) =>
        new(fields.ToDictionary(field => field.Name, field => field.Value));

    [Fact]
    public async Task EditKeepsTheCreationTimeSoTheNextProposedNumberIsUnused()
    {
        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        // Install-contract numbering starts at 5000, below the 7000 range used here.
        await admin.PostAsync("/Admin/Ixtetia/Configure", Form(("InstallContractAutomaticNumbering", "true"), ("InstallContractStartNumber", "5000"),
            ("QuoteStartNumber", "9100"), ("MaintenanceContractStartNumber", "3000"), ("save", "")));
        // Moves every contract already in the table two days back, so the two rows inserted below
        // are the newest.
        await _host.ScalarAsync("UPDATE elev_contract SET CreatedOnUtc = UTC_TIMESTAMP() - INTERVAL 2 DAY");
        var quoteId = await _host.InsertRowAsync("elev_quote", new Dictionary<string, object> { ["StoreId"] = 1 });
        // Created a day ago, so it is older than 7001 before the edit.
        var editedId = await _host.InsertRowAsync("elev_contract", new Dictionary<string, object>
        {
            ["ContractNum"] = "7000", ["QuoteId"] = quoteId, ["StoreId"] = 1, ["CreatedOnUtc"] = DateTime.UtcNow.AddDays(-1)
        });
        await _host.InsertRowAsync("elev_contract", new Dictionary<string, object>
        {
            ["ContractNum"] = "7001", ["QuoteId"] = quoteId, ["StoreId"] = 1, ["CreatedOnUtc"] = DateTime.UtcNow.AddHours(-1)
        });

        await admin.GetStringAsync($"/Admin/ElevContract/Edit/{editedId}");
        var saved = await admin.PostAsync($"/Admin/ElevContract/Edit/{editedId}", Form(("Id", $"{editedId}"), ("ContractNum", "7000"),
            ("QuoteId", $"{quoteId}"), ("ContractDateUtc", "2026-12-01"), ("save", "")));
        Assert.Equal(HttpStatusCode.Redirect, saved.StatusCode);

        // 7002 is one past 7001, the newest contract by creation time. Had the edit reset 7000's
        // creation time to now, 7000 would be the newest instead.
        Assert.Contains("value=\"7002\"", await admin.GetStringAsync("/Admin/ElevContract/Create"));
    }
}
