/*
 * Starts the web host once for every test in the "host" collection. The constructor drops the
 * host's test database and passes its connection string through the ConnectionStrings__Ixtetia
 * environment variable. Creating and disposing a first client makes the WebApplicationFactory
 * start the server there rather than in the first test. Tests then sign in with SignInAsync, read
 * state back with ScalarAsync and seed rows with InsertRowAsync, all against that one database.
 * The assembly attribute turns off parallel runs, so tests sharing a database run one after
 * another.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using MySqlConnector;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

/// <summary>
/// The host, started once on a fresh database: it migrates, seeds and installs the plug-in.
/// </summary>
public sealed class HostFixture : IDisposable
{
    public HostFixture()
    {
        // The IXTETIA_TEST_HOST_CONNECTION variable overrides this default. It names a different
        // database from DatabaseFixture's default, since each fixture drops its own at start.
        ConnectionString = Environment.GetEnvironmentVariable("IXTETIA_TEST_HOST_CONNECTION")
            ?? "Server=127.0.0.1;Port=3306;Database=ixtetia_host_tests;User ID=ixtetia;Password=ixtetia";
        DatabaseFixture.DropDatabase(ConnectionString);
        // Set before the factory exists so the host's configuration picks it up. In ASP.NET Core
        // environment configuration the double underscore stands for the colon in
        // ConnectionStrings:Ixtetia.
        Environment.SetEnvironmentVariable("ConnectionStrings__Ixtetia", ConnectionString);

        Factory = new WebApplicationFactory<Program>();
        // Creating a client builds and starts the server. Only the client is disposed, so the
        // server keeps running for the tests.
        Factory.CreateClient().Dispose();
    }

    public string ConnectionString { get; }

    public WebApplicationFactory<Program> Factory { get; }

    /// <summary>A client signed in (through the sign-in stand-in) as the customer with this e-mail.</summary>
    public async Task<HttpClient> SignInAsync(string email)
    {
        // Redirects are not followed, so the sign-in redirect can be asserted here and tests can
        // inspect redirects such as the access-denied one. The factory's client handles cookies by
        // default, which carries the sign-in into later requests.
        var client = Factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        var response = await client.PostAsync("/Home/SignIn", new FormUrlEncodedContent(new Dictionary<string, string> { ["email"] = email }));
        Assert.Equal(System.Net.HttpStatusCode.Redirect, response.StatusCode);
        return client;
    }

    /// <summary>
    /// Runs any SQL and returns the first column of the first row, or null when no row comes back.
    /// Tests also pass INSERT statements here and ignore the result.
    /// </summary>
    public async Task<object> ScalarAsync(string sql)
    {
        await using var connection = new MySqlConnection(ConnectionString);
        await connection.OpenAsync();
        await using var command = new MySqlCommand(sql, connection);
        return await command.ExecuteScalarAsync();
    }

    /// <summary>
    /// Inserts a row for a test's setup, giving every other NOT NULL column a plain value (0, empty
    /// text, now) and skipping foreign-key checks, and returns its id.
    /// </summary>
    public async Task<int> InsertRowAsync(string table, IDictionary<string, object> values)
    {
        await using var connection = new MySqlConnection(ConnectionString);
        await connection.OpenAsync();
        // Copied so the defaults added below never change the caller's dictionary.
        var row = new Dictionary<string, object>(values);
        // Lists the columns the INSERT must supply: NOT NULL, with no default, and not
        // auto-increment.
        await using (var columns = new MySqlCommand("SELECT COLUMN_NAME, DATA_TYPE FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @table AND IS_NULLABLE = 'NO' AND COLUMN_DEFAULT IS NULL AND EXTRA NOT LIKE '%auto_increment%'", connection))
        {
            columns.Parameters.AddWithValue("@table", table);
            await using var reader = await columns.ExecuteReaderAsync();
            // A column the caller named keeps the caller's value. For example, a Customer row
            // given only CustomerGuid, Email and Active gets now in each other required datetime
            // column, an empty string in each text column, and 0 in any other type, including
            // numeric and bit columns.
            while (await reader.ReadAsync())
                if (!row.ContainsKey(reader.GetString(0)))
                    row[reader.GetString(0)] = reader.GetString(1) switch
                    {
                        "datetime" => DateTime.UtcNow,
                        "longtext" or "varchar" or "text" or "char" => string.Empty,
                        _ => 0
                    };
        }

        // Table and column names are spliced into the text inside backquotes, while values are
        // bound as @p0, @p1 and so on. Keys and Values of one Dictionary enumerate in the same
        // order, so each parameter lines up with its column. FOREIGN_KEY_CHECKS is a session
        // setting, so it stays off only on this connection. LAST_INSERT_ID gives the new
        // auto-increment id, or 0 for a table without one.
        await using var command = new MySqlCommand($"SET FOREIGN_KEY_CHECKS = 0; INSERT INTO `{table}` ({string.Join(", ", row.Keys.Select(k => $"`{k}`"))}) VALUES ({string.Join(", ", row.Keys.Select((_, i) => $"@p{i}"))}); SELECT LAST_INSERT_ID();", connection);
        foreach (var (value, i) in row.Values.Select((v, i) => (v, i)))
            command.Parameters.AddWithValue($"@p{i}", value);
        // LAST_INSERT_ID comes back as an unsigned 64-bit value; Convert narrows it to int and
        // throws if it exceeds int.MaxValue.
        return Convert.ToInt32(await command.ExecuteScalarAsync());
    }

    public void Dispose()
    {
        // Stops the host. The database stays in place until the next run's constructor drops it.
        Factory.Dispose();
    }
}

[CollectionDefinition("host")]
public class HostCollection : ICollectionFixture<HostFixture>
{
}
