/*
 * Runs against DatabaseFixture's migrated database without the web host. One test counts the
 * plug-in's tables in information_schema. The other drives ElevBuildTypeService through insert,
 * lookup by id, text search and delete, using a repository taken from a fresh service scope.
 */
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("database")]
public class SchemaAndRepositoryTests
{
    private readonly DatabaseFixture _fixture;

    public SchemaAndRepositoryTests(DatabaseFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public async Task SchemaMigrationCreatesThePluginTables()
    {
        await using var connection = new MySqlConnection(_fixture.ConnectionString);
        await connection.OpenAsync();
        // The C# \\_ reaches MySQL as \_, a literal underscore rather than LIKE's
        // any-one-character wildcard, so only names with exactly these prefixes are counted.
        await using var command = new MySqlCommand(
            "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND (TABLE_NAME LIKE 'elev\\_%' OR TABLE_NAME LIKE 'galmeren\\_%' OR TABLE_NAME = 'support_request')",
            connection);

        // This expected total must change whenever the migrations add or drop a table matching
        // these patterns.
        Assert.Equal(78L, Convert.ToInt64(await command.ExecuteScalarAsync()));
    }

    [Fact]
    public async Task ServiceStoresFindsAndDeletesARecord()
    {
        using var scope = _fixture.Services.CreateScope();
        // The service is built by hand around the scope's repository, because DatabaseFixture's
        // provider has no registration for it.
        var service = new ElevBuildTypeService(scope.ServiceProvider.GetRequiredService<IRepository<elev_build_type>>());

        var buildType = new elev_build_type { Name = "Tower block", FullDescription = "twelve floors" };
        await service.InsertElevBuildTypeAsync(buildType);

        // The insert is expected to write the generated Id back into the same entity object.
        Assert.True(buildType.Id > 0);
        Assert.Equal("Tower block", (await service.GetElevBuildTypeByIdAsync(buildType.Id)).Name);
        // The search text matches only FullDescription, not Name, so this expects the search to
        // cover the description.
        Assert.Contains(await service.GetAllElevBuildTypesAsync("twelve"), found => found.Id == buildType.Id);
        Assert.DoesNotContain(await service.GetAllElevBuildTypesAsync("no such text"), found => found.Id == buildType.Id);

        await service.DeleteElevBuildTypeAsync(buildType);
        // After the delete, lookup by id is expected to return null rather than throw.
        Assert.Null(await service.GetElevBuildTypeByIdAsync(buildType.Id));
    }
}
