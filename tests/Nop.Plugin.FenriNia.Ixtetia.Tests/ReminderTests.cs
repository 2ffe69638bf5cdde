/*
 * Runs the payment-due reminder task once through the admin RunNow endpoint. It then checks that
 * exactly one e-mail mentioning the contract number is queued for the payer. Seeding creates a
 * customer, a contract value with three instalment details, and a contract linking them. The task
 * is found in ScheduleTask by its type name.
 */
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class ReminderTests
{
    private readonly HostFixture _host;

    public ReminderTests(HostFixture host)
    {
        _host = host;
    }

    [Fact]
    public async Task InstalmentReminderQueuesOneEmailForEachDueInstalmentOnly()
    {
        var customerId = await _host.InsertRowAsync("Customer", new Dictionary<string, object>
        {
            ["CustomerGuid"] = Guid.NewGuid().ToString(), ["Email"] = "payer@ixtetia.local", ["Active"] = true
        });
        var valueId = await _host.InsertRowAsync("galmeren_contract_value", new Dictionary<string, object> { ["Name"] = "Value" });
        await _host.InsertRowAsync("elev_contract", new Dictionary<string, object>
        {
            ["ContractNum"] = "5077", ["CustomerId"] = customerId, ["GalmeRenContractValueId"] = valueId, ["StoreId"] = 1
        });
        // Three instalments: one unpaid and two days overdue, one unpaid and due in twenty days,
        // and one paid and nine days overdue. Only the first should produce a reminder, which the
        // single-count assertion below enforces.
        foreach (var (dueDate, paidOff) in new[] { (DateTime.UtcNow.AddDays(-2), false), (DateTime.UtcNow.AddDays(20), false), (DateTime.UtcNow.AddDays(-9), true) })
            await _host.InsertRowAsync("galmeren_contract_value_detail", new Dictionary<string, object>
            {
                ["Name"] = "Instalment", ["Payment"] = 1500m, ["GalmeRenContractValueId"] = valueId, ["DueDate"] = dueDate, ["PaidOff"] = paidOff
            });

        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        var taskId = Convert.ToInt32(await _host.ScalarAsync("SELECT Id FROM ScheduleTask WHERE Type = 'Nop.Plugin.FenriNia.Ixtetia.ScheduleTasks.InformCustomerPaymentDueDate'"));
        // The response is not checked; the queued e-mail count below is the only assertion.
        await admin.PostAsync($"/Admin/ScheduleTask/RunNow/{taskId}", null);

        // Matches on the contract number in the body, so any other e-mail to the same payer is not
        // counted.
        Assert.Equal(1L, Convert.ToInt64(await _host.ScalarAsync("SELECT COUNT(*) FROM QueuedEmail WHERE `To` = 'payer@ixtetia.local' AND Body LIKE '%5077%'")));
    }
}
