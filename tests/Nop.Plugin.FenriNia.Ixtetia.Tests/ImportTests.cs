/*
 * Integration tests that upload customer spreadsheets to the admin import endpoint and check the
 * resulting rows with direct SQL through the shared host fixture. Sheet turns row arrays into xlsx
 * bytes under a header row, and Upload wraps those bytes in a multipart form with overwriting
 * turned off. Each test makes fresh GUIDs and filters every query by them, so rows left by other
 * tests in the "host" collection do not affect the counts.
 */
using System.Net;
using System.Net.Http.Headers;
using ClosedXML.Excel;
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class ImportTests
{
    /// <summary>
    /// Header row written by Sheet, so every row array must give its values in exactly this order,
    /// eighteen per row.
    /// </summary>
    private static readonly string[] _columns =
    {
        "CustomerGuid", "Username", "Email", "IsTaxExempt", "Active", "Deleted", "Password", "PasswordFormatId", "CustomerRoles",
        "FirstName", "LastName", "Company", "County", "City", "Address1", "ZipPostalCode", "PhoneNumber", "FaxNumber"
    };

    private readonly HostFixture _host;

    public ImportTests(HostFixture host)
    {
        _host = host;
    }

    /// <summary>
    /// Returns the bytes of a one-sheet workbook named "Customers", with the header in row 1 and
    /// the data rows from row 2 down.
    /// </summary>
    private static byte[] Sheet(IEnumerable<object[]> rows)
    {
        using var workbook = new XLWorkbook();
        var worksheet = workbook.AddWorksheet("Customers");
        // Wrapping _columns in an outer array makes InsertData write it as a single horizontal row
        // rather than one value per row.
        worksheet.Cell(1, 1).InsertData(new[] { _columns });
        worksheet.Cell(2, 1).InsertData(rows);
        using var stream = new MemoryStream();
        workbook.SaveAs(stream);
        // ToArray copies the saved bytes out before the stream and workbook are disposed at the
        // end of the method.
        return stream.ToArray();
    }

    private static MultipartFormDataContent Upload(byte[] sheet)
    {
        var file = new ByteArrayContent(sheet);
        file.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
        // The upload always sends "false" for OverwriteExistingCustomers, so a repeated upload of
        // the same sheet exercises matching without replacement.
        return new MultipartFormDataContent { { file, "file", "customers.xlsx" }, { new StringContent("false"), "OverwriteExistingCustomers" } };
    }

    [Fact]
    public async Task UploadCreatesTheCustomersWithRolesAndAddressesAndASecondUploadLeavesThemAsTheyAre()
    {
        // Role ids come from the database, because the CustomerRoles cell holds comma-separated
        // ids; the third row puts a space after its comma to check that form too.
        var registered = await _host.ScalarAsync("SELECT Id FROM CustomerRole WHERE SystemName = 'Registered'");
        var owner = await _host.ScalarAsync("SELECT Id FROM CustomerRole WHERE SystemName = 'Owner'");
        var guids = Enumerable.Range(0, 3).Select(_ => Guid.NewGuid()).ToArray();
        var sheet = Sheet(new[]
        {
            new object[] { guids[0].ToString(), "imp1", "imp1@import.test", false, true, false, "pw1", 0, $"{registered},{owner}", "Ann", "Able", "A Co", "Kent", "Dover", "1 Road", "D1", "0101", "0102" },
            new object[] { guids[1].ToString(), "imp2", "imp2@import.test", true, true, false, "pw2", 0, $"{registered}", "Bob", "Baker", "B Co", "Essex", "Colchester", "2 Road", "C2", "0201", "0202" },
            new object[] { guids[2].ToString(), "imp3", "imp3@import.test", false, false, false, "pw3", 0, $"{registered}, {owner}", "Cid", "Cole", "C Co", "Fife", "Perth", "3 Road", "P3", "0301", "0302" }
        });
        // A subquery text, not a result, reused inside each IN (...) clause below; the GUIDs are
        // joined as quoted literals.
        var customers = $"SELECT Id FROM Customer WHERE CustomerGuid IN ('{string.Join("','", guids)}')";
        var admin = await _host.SignInAsync(Installation.AdministratorEmail);

        // The same sheet is posted twice and the same totals are asserted after each pass, so the
        // second pass must add no customers, roles, passwords or addresses.
        foreach (var upload in Enumerable.Range(0, 2))
        {
            var response = await admin.PostAsync("/Admin/Import/UploadFile", Upload(sheet));
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.EndsWith("/Admin/Import/ImportSetting", response.Headers.Location.OriginalString);

            //the second upload matches each row by CustomerGuid and, without overwriting, adds nothing
            Assert.Equal(3L, Convert.ToInt64(await _host.ScalarAsync($"SELECT COUNT(*) FROM Customer WHERE Id IN ({customers})")));
            // Five mappings are two roles for imp1, one for imp2 and two for imp3.
            Assert.Equal(5L, Convert.ToInt64(await _host.ScalarAsync($"SELECT COUNT(*) FROM CustomerCustomerRoleMapping WHERE CustomerId IN ({customers})")));
            Assert.Equal(3L, Convert.ToInt64(await _host.ScalarAsync($"SELECT COUNT(*) FROM CustomerPassword WHERE CustomerId IN ({customers})")));
            // Sorted GROUP_CONCAT gives one string, so a missing or doubled address shows up as a
            // changed or repeated city.
            Assert.Equal("Colchester,Dover,Perth", await _host.ScalarAsync(
                $"SELECT GROUP_CONCAT(a.City ORDER BY a.City) FROM Address a JOIN CustomerAddressMapping m ON m.AddressId = a.Id WHERE m.CustomerId IN ({customers})"));
        }

        // Confirms the space-separated "registered, owner" cell of imp3 produced both role
        // mappings.
        Assert.Equal(2L, Convert.ToInt64(await _host.ScalarAsync(
            $"SELECT COUNT(*) FROM CustomerCustomerRoleMapping m JOIN Customer c ON c.Id = m.CustomerId WHERE c.Email = 'imp3@import.test'")));
    }

    [Fact]
    public async Task UploadNeedsTheGeneralEntriesPermissionAndTakesARowWithNoRoles()
    {
        var guids = Enumerable.Range(0, 2).Select(_ => Guid.NewGuid()).ToArray();
        var sheet = Sheet(new[]
        {
            new object[] { guids[0].ToString(), "imp4", "imp4@import.test", false, true, false, "pw4", 0, "", "Dan", "Dale", "D Co", "Kent", "Deal", "4 Road", "D4", "0401", "0402" },
            new object[] { guids[1].ToString(), "imp5", "imp5@import.test", false, true, false, "pw5", 0, "", "Eve", "Eden", "E Co", "Kent", "Ely", "5 Road", "E5", "0501", "0502" }
        });
        // Unlike the first test, this text is a complete count query, run as is.
        var customers = $"SELECT COUNT(*) FROM Customer WHERE CustomerGuid IN ('{string.Join("','", guids)}')";

        // The response to the registered customer is not checked; the zero count that follows is
        // what shows the upload created nothing.
        await (await _host.SignInAsync(Installation.RegisteredCustomerEmail)).PostAsync("/Admin/Import/UploadFile", Upload(sheet));
        Assert.Equal(0L, Convert.ToInt64(await _host.ScalarAsync(customers)));

        // The same sheet with empty CustomerRoles cells then succeeds for the administrator and
        // creates both customers.
        var response = await (await _host.SignInAsync(Installation.AdministratorEmail)).PostAsync("/Admin/Import/UploadFile", Upload(sheet));
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.Equal(2L, Convert.ToInt64(await _host.ScalarAsync(customers)));
    }
}
