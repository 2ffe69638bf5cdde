/*
 * Checks quote printing end to end. It seeds a quote for the installation's registered customer
 * and confirms the print page refers to the QuoteRep report for that quote. It then fetches the
 * report as PDF bytes and extracts the text with the pdftotext command-line tool, which must be
 * installed where the tests run.
 */
using System.Diagnostics;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class PrintTests
{
    private readonly HostFixture _host;

    public PrintTests(HostFixture host)
    {
        _host = host;
    }

    [Fact]
    public async Task QuotePrintShowsAPdfWithTheQuoteNumberAndCustomer()
    {
        var customerId = Convert.ToInt32(await _host.ScalarAsync($"SELECT Id FROM Customer WHERE Email = '{Installation.RegisteredCustomerEmail}'"));
        var quoteId = await _host.InsertRowAsync("elev_quote", new Dictionary<string, object>
        {
            ["QuoteId"] = "Q-8123", ["Title"] = "Two lifts", ["CustomerId"] = customerId, ["StoreId"] = 1,
            ["QouteStartDateUtc"] = DateTime.UtcNow, ["QouteEndDateUtc"] = DateTime.UtcNow.AddDays(30)
        });
        var admin = await _host.SignInAsync(Installation.AdministratorEmail);

        // The page HTML-encodes the query string, hence the &amp; between the parameters.
        Assert.Contains($"reportName=QuoteRep&amp;id={quoteId}", await admin.GetStringAsync($"/Admin/ElevQuote/PrintQuote/{quoteId}"));

        var pdf = await admin.GetByteArrayAsync($"/CustomWebDocumentViewer/Invoke?reportName=QuoteRep&id={quoteId}");
        var path = Path.GetTempFileName();
        await File.WriteAllBytesAsync(path, pdf);
        // The trailing - makes pdftotext write to standard output. That output is read to the end
        // before waiting for exit, so a full pipe buffer cannot stall the process.
        using var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"\"{path}\" -") { RedirectStandardOutput = true });
        var text = await pdftotext.StandardOutput.ReadToEndAsync();
        await pdftotext.WaitForExitAsync();
        File.Delete(path);

        // Q-8123 is the QuoteId seeded above.
        Assert.Contains("Q-8123", text);
        Assert.Contains("Registered Customer", text);
    }
}
