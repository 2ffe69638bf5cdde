/*
 * Builds a fresh test database for the repository tests. It drops the database named in the
 * connection string, builds a small service provider (data provider, memory cache, e-mail
 * settings, scoped repositories), then runs the platform's migrations and after them the
 * plug-in's. The migrations run with that provider set as the current engine and the installed
 * flag cleared. xUnit makes one instance for the "database" collection through DatabaseCollection
 * and hands it to every test class in it, so they all share its ConnectionString and Services.
 */
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;
using Nop.Core.Caching;
using Nop.Core.Domain.Messages;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Data.Migrations;
using Nop.Plugin.FenriNia.Ixtetia.Data.Migrations;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

/// <summary>
/// A fresh MariaDB database with the platform's tables and the plug-in's migrations applied.
/// </summary>
public sealed class DatabaseFixture
{
    public DatabaseFixture()
    {
        // The IXTETIA_TEST_CONNECTION variable overrides the default local server. Whatever
        // database it names is dropped just below, so it must name one that may be thrown away.
        ConnectionString = Environment.GetEnvironmentVariable("IXTETIA_TEST_CONNECTION")
            ?? "Server=127.0.0.1;Port=3306;Database=ixtetia_tests;User ID=ixtetia;Password=ixtetia";

        DropDatabase(ConnectionString);

        var services = new ServiceCollection();
        services.AddSingleton<INopDataProvider>(new MySqlNopDataProvider(ConnectionString));
        services.AddSingleton<IStaticCacheManager, MemoryCacheManager>();
        services.AddSingleton(new EmailAccountSettings());
        // Scoped, so each scope created from Services gets its own repository instances, as
        // SchemaAndRepositoryTests does with CreateScope.
        services.AddScoped(typeof(IRepository<>), typeof(EntityRepository<>));
        Services = services.BuildServiceProvider();

        //the migrations reach their services through the engine; the host's engine and its
        //installed flag are given back afterwards
        var hostEngine = EngineContext.Current;
        var hostInstalled = DataSettingsManager.IsDatabaseInstalled();
        EngineContext.Create(Services);
        DataSettingsManager.SetDatabaseInstalled(false);
        NopMigrationRunner.MigrateUp(ConnectionString, Services, typeof(PlatformSchemaMigration).Assembly);
        NopMigrationRunner.MigrateUp(ConnectionString, Services, typeof(SchemaMigration).Assembly);
        EngineContext.Replace(hostEngine);
        DataSettingsManager.SetDatabaseInstalled(hostInstalled);
    }

    public string ConnectionString { get; }

    /// <summary>
    /// Connects with the database name removed from the connection string, because the target may
    /// not exist yet, and drops it only if present. HostFixture reuses this for its own database.
    /// The name is placed unescaped inside backquotes, so it must not itself contain a backquote.
    /// </summary>
    public static void DropDatabase(string connectionString)
    {
        var builder = new MySqlConnectionStringBuilder(connectionString);
        var database = builder.Database;
        builder.Database = string.Empty;
        using var connection = new MySqlConnection(builder.ConnectionString);
        connection.Open();
        using var command = new MySqlCommand($"DROP DATABASE IF EXISTS `{database}`", connection);
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// The root provider built in the constructor, the same one the migrations ran with.
    /// </summary>
    public IServiceProvider Services { get; }
}

[CollectionDefinition("database")]
public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
{
}
