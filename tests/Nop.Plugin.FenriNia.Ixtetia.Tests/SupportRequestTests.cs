/*
 * Drives the support-request pages end to end through signed-in HTTP clients on a shared host,
 * checking rendered pages and also database rows read with raw SQL. Customers create requests,
 * which queues an office mail, and may open only their own; a staff reply shows on the customer's
 * view and queues one customer mail even when the same reply is saved repeatedly.
 */
using System.Net;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class SupportRequestTests
{
    /// <summary>
    /// Placeholder {0} is the email of the customer who owns the row and {1} the message text; the
    /// row gets rating 3 and the lowest store Id, and the trailing SELECT LAST_INSERT_ID() returns
    /// the new row's id.
    /// </summary>
    private const string NEW_REQUEST_SQL = "INSERT INTO support_request (CustomerId, StoreId, MessageText, Rating, CreatedOnUtc) " +
        "VALUES ((SELECT Id FROM Customer WHERE Email = '{0}'), (SELECT MIN(Id) FROM Store), '{1}', 3, UTC_TIMESTAMP()); SELECT LAST_INSERT_ID()";

    private readonly HostFixture _host;

    public SupportRequestTests(HostFixture host)
    {
        _host = host;
    }

    /// <summary>
    /// ToDictionary throws on a repeated field name, so each name may appear only once.
    /// </summary>
    private static FormUrlEncodedContent Form(params (string Name, string Value)[] fields) =>
        new(fields.ToDictionary(field => field.Name, field => field.Value));

    [Fact]
    public async Task CustomerCreatesARatedRequestAndOpensOnlyHisOwn()
    {
        var customer = await _host.SignInAsync(Installation.RegisteredCustomerEmail);

        // An empty message gets no redirect: the form comes back with status OK and the
        // required-field resource key in its body.
        var refused = await customer.PostAsync("/customer/supportrequests/createSupport", Form(("MessageText", ""), ("Rating", "3")));
        Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
        Assert.Contains("Plugins.FenriNia.Ixtetia.Public.Fields.MessageText.Required", await refused.Content.ReadAsStringAsync());

        var created = await customer.PostAsync("/customer/supportrequests/createSupport", Form(("MessageText", "The lift stops between floors"), ("Rating", "4")));
        Assert.Equal(HttpStatusCode.Redirect, created.StatusCode);
        var id = Convert.ToInt32(await _host.ScalarAsync("SELECT Id FROM support_request WHERE MessageText = 'The lift stops between floors'"));
        // The trailing quote after the id keeps, say, id 1 from matching a link to /Edit/12, so
        // the count checks for a mail linking to exactly this request.
        Assert.Equal(1L, Convert.ToInt64(await _host.ScalarAsync(
            $"SELECT COUNT(*) FROM QueuedEmail WHERE `To` = 'office@ixtetia.local' AND Body LIKE '%/Edit/{id}\"%'")));

        var list = await customer.GetStringAsync("/customer/supportrequests");
        Assert.Contains($"/customer/supportrequests/view/{id}\"", list);
        // The test expects this width to be rendered for the rating of 4 just submitted.
        Assert.Contains("width:80%", list);
        Assert.Contains("The lift stops between floors", await customer.GetStringAsync($"/customer/supportrequests/view/{id}"));

        var foreignId = await _host.ScalarAsync(string.Format(NEW_REQUEST_SQL, Installation.AdministratorEmail, "Not for the customer"));
        var foreign = await customer.GetAsync($"/customer/supportrequests/view/{foreignId}");
        // A request owned by another customer is not shown; the customer is redirected back to the
        // list instead.
        Assert.Equal(HttpStatusCode.Redirect, foreign.StatusCode);
        Assert.Equal("/customer/supportrequests", foreign.Headers.Location.OriginalString);
    }

    [Fact]
    public async Task StaffReplyIsShownToTheCustomerAndMailedOnce()
    {
        var id = await _host.ScalarAsync(string.Format(NEW_REQUEST_SQL, Installation.RegisteredCustomerEmail, "The door does not close"));

        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        var grid = await admin.PostAsync("/Admin/SupportRequestAdmin/List", Form(("Start", "0"), ("Length", "10"), ("SearchText", "does not close")));
        Assert.Contains("\"The door does not close\"", await grid.Content.ReadAsStringAsync());
        // The identical reply is saved twice so that the mail count below shows a repeated save
        // queues no second mail.
        for (var save = 0; save < 2; save++)
        {
            var saved = await admin.PostAsync($"/Admin/SupportRequestAdmin/Edit/{id}", Form(("Id", $"{id}"), ("ReplyText", "A technician comes on Monday"), ("save", "")));
            Assert.Equal(HttpStatusCode.Redirect, saved.StatusCode);
        }

        var customer = await _host.SignInAsync(Installation.RegisteredCustomerEmail);
        Assert.Contains("A technician comes on Monday", await customer.GetStringAsync($"/customer/supportrequests/view/{id}"));
        Assert.Equal(1L, Convert.ToInt64(await _host.ScalarAsync(
            $"SELECT COUNT(*) FROM QueuedEmail WHERE `To` = '{Installation.RegisteredCustomerEmail}' AND Body LIKE '%/view/{id}\"%'")));
    }
}
