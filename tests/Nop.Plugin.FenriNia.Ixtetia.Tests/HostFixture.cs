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
        ConnectionString = Environment.GetEnvironmentVariable("IXTETIA_TEST_HOST_CONNECTION")
            ?? "Server=127.0.0.1;Port=3306;Database=ixtetia_host_tests;User ID=ixtetia;Password=ixtetia";
        DatabaseFixture.DropDatabase(ConnectionString);
        Environment.SetEnvironmentVariable("ConnectionStrings__Ixtetia", ConnectionString);

        Factory = new WebApplicationFactory<Program>();
        Factory.CreateClient().Dispose();
    }

    public string ConnectionString { get; }

    public WebApplicationFactory<Program> Factory { get; }

    /// <summary>A client signed in (through the sign-in stand-in) as the customer with this e-mail.</summary>
    public async Task<HttpClient> SignInAsync(string email)
    {
        var client = Factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        var response = await client.PostAsync("/Home/SignIn", new FormUrlEncodedContent(new Dictionary<string, string> { ["email"] = email }));
        Assert.Equal(System.Net.HttpStatusCode.Redirect, response.StatusCode);
        return client;
    }

    public async Task<object> ScalarAsync(string sql)
    {
        await using var connection = new MySqlConnection(ConnectionString);
        await connection.OpenAsync();
        await using var command = new MySqlCommand(sql, connection);
        return await command.ExecuteScalarAsync();
    }

    public void Dispose()
    {
        Factory.Dispose();
    }
}

[CollectionDefinition("host")]
public class HostCollection : ICollectionFixture<HostFixture>
{
}
