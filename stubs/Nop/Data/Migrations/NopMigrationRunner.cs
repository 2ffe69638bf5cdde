// Stand-in for the Nop platform's migration manager: creates the MariaDB database and applies FluentMigrator migrations in version order (Nop.Data).
using System.Reflection;
using FluentMigrator.Runner;
using FluentMigrator.Runner.Processors;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;

namespace Nop.Data.Migrations;

public static partial class NopMigrationRunner
{
    /// <summary>
    /// Creates the database named in the connection string when it is missing, then applies, in version order, the
    /// migrations of the given assemblies not yet applied. A migration's constructor gets INopDataProvider from
    /// services when it holds one, else a MySqlNopDataProvider over the connection string. Foreign keys are not
    /// checked on the migration connection, so a table may name one created later.
    /// </summary>
    public static void MigrateUp(string connectionString, IServiceProvider services, params Assembly[] assemblies)
    {
        ArgumentException.ThrowIfNullOrEmpty(connectionString);
        if (assemblies == null || assemblies.Length == 0)
            throw new ArgumentException("No assembly to take migrations from.", nameof(assemblies));

        EnsureDatabaseExists(connectionString);

        var collection = new ServiceCollection()
            .AddFluentMigratorCore()
            .ConfigureRunner(runner => runner
                .AddMySql5()
                .WithGlobalConnectionString(connectionString)
                .ScanIn(assemblies).For.Migrations())
            .AddSingleton<INopDataProvider>(_ =>
                services?.GetService(typeof(INopDataProvider)) as INopDataProvider ?? new MySqlNopDataProvider(connectionString));

        using var provider = collection.BuildServiceProvider(validateScopes: false);
        using var scope = provider.CreateScope();

        var processor = scope.ServiceProvider.GetRequiredService<IProcessorAccessor>().Processor;
        processor.Execute("SET FOREIGN_KEY_CHECKS = 0");

        scope.ServiceProvider.GetRequiredService<IMigrationRunner>().MigrateUp();

        processor.Execute("SET FOREIGN_KEY_CHECKS = 1");
    }

    /// <summary>Creates the connection string's database (utf8mb4) when it does not exist.</summary>
    public static void EnsureDatabaseExists(string connectionString)
    {
        var builder = new MySqlConnectionStringBuilder(connectionString);
        var database = builder.Database;
        if (string.IsNullOrEmpty(database))
            throw new ArgumentException("The connection string names no database.", nameof(connectionString));

        builder.Database = string.Empty;
        using var connection = new MySqlConnection(builder.ConnectionString);
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = $"CREATE DATABASE IF NOT EXISTS `{database.Replace("`", "``")}` CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci";
        command.ExecuteNonQuery();
    }
}
