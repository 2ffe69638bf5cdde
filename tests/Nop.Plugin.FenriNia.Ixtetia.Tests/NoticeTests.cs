/*
 * Checks that a customer approving a quote on the customer edit page queues exactly one e-mail
 * with a PDF attachment for each member of the owner and contracts roles, even when the approval
 * is posted twice. The test seeds the role members and a quote with HostFixture.InsertRowAsync and
 * signs in as the quote's customer. It then scrapes the edit page's input fields, posts them back
 * with the approval flag set, and reads QueuedEmail directly.
 */
using System.Net;
using System.Text.RegularExpressions;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class NoticeTests
{
    private readonly HostFixture _host;

    public NoticeTests(HostFixture host)
    {
        _host = host;
    }

    private async Task<int> InsertCustomerInRoleAsync(string email, string roleSystemName)
    {
        // Adds an active customer with a fresh GUID, then maps it to the role whose SystemName
        // matches. If no such role exists, the id query returns no row and Convert turns that null
        // into 0.
        var customerId = await _host.InsertRowAsync("Customer", new Dictionary<string, object> { ["CustomerGuid"] = Guid.NewGuid().ToString(), ["Email"] = email, ["Active"] = true });
        var roleId = Convert.ToInt32(await _host.ScalarAsync($"SELECT Id FROM CustomerRole WHERE SystemName = '{roleSystemName}'"));
        await _host.InsertRowAsync("CustomerCustomerRoleMapping", new Dictionary<string, object> { ["CustomerId"] = customerId, ["CustomerRoleId"] = roleId });
        return customerId;
    }

    [Fact]
    public async Task CustomerSigningAQuoteQueuesOneEmailWithItsPdfToEachOwnerAndContractsMember()
    {
        await InsertCustomerInRoleAsync("owner@ixtetia.local", IxtetiaDefaults.OwnerRoleName);
        await InsertCustomerInRoleAsync("finance@ixtetia.local", IxtetiaDefaults.ContractsRoleName);
        // The quote belongs to the customer seeded by Installation, who is the one signing in
        // below.
        var customerId = Convert.ToInt32(await _host.ScalarAsync($"SELECT Id FROM Customer WHERE Email = '{Installation.RegisteredCustomerEmail}'"));
        var quoteId = await _host.InsertRowAsync("elev_quote", new Dictionary<string, object>
        {
            ["QuoteId"] = "Q-8555", ["Title"] = "Three lifts", ["CustomerId"] = customerId, ["StoreId"] = 1,
            ["QouteStartDateUtc"] = DateTime.UtcNow, ["QouteEndDateUtc"] = DateTime.UtcNow.AddDays(30)
        });

        var customer = await _host.SignInAsync(Installation.RegisteredCustomerEmail);
        var page = await customer.GetStringAsync($"/Admin/ElevQuote/EditForCustomer/{quoteId}");
        // Collects each non-checkbox input that has a name attribute before its value attribute,
        // keeping the first HTML-decoded value per name. Checkboxes are left out so that only the
        // next line sets the approval flag. Selects, textareas and inputs with value before name
        // are not collected.
        var fields = Regex.Matches(page, "<input (?![^>]*type=\"checkbox\")[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"")
            .GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Value));
        fields["ApprovedByCustomer"] = "true";
        // Sends the save button's name, as a browser does for the submit button it pressed.
        fields["save"] = string.Empty;
        var signed = await customer.PostAsync("/Admin/ElevQuote/EditForCustomer", new FormUrlEncodedContent(fields));
        Assert.Equal(HttpStatusCode.Redirect, signed.StatusCode);
        // The same approval posted again must still redirect and, by the checks below, must not
        // queue a second e-mail.
        var signedAgain = await customer.PostAsync("/Admin/ElevQuote/EditForCustomer", new FormUrlEncodedContent(fields));
        Assert.Equal(HttpStatusCode.Redirect, signedAgain.StatusCode);

        foreach (var member in new[] { "owner@ixtetia.local", "finance@ixtetia.local" })
        {
            // GROUP_CONCAT joins the attachment paths of every queued e-mail to that member. A
            // single non-empty path with no comma therefore means exactly one attachment-carrying
            // e-mail.
            var attachment = (string)await _host.ScalarAsync($"SELECT GROUP_CONCAT(AttachmentFilePath) FROM QueuedEmail WHERE `To` = '{member}'");
            Assert.False(string.IsNullOrEmpty(attachment) || attachment.Contains(','), member);
            // The host runs in-process, so its attachment file is checked on this machine's disk.
            Assert.True(File.Exists(attachment));
        }
    }
}
