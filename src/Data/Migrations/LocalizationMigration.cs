using FluentMigrator;
using Nop.Core.Domain.Localization;
using Nop.Core.Infrastructure;
using Nop.Data.Extensions;
using Nop.Data.Migrations;

namespace Nop.Plugin.FenriNia.Ixtetia.Data.Migrations;

[NopMigration("2023-10-24 11:49:38", "4.50.0", UpdateMigrationType.Localization, MigrationProcessType.Update)]
public partial class LocalizationMigration : AutoReversingMigration
{
    /// <summary>
    /// The migration runner creates this class through this public parameterless constructor, so it
    /// must keep taking no arguments.
    /// </summary>
    public LocalizationMigration()
    {
    }

    /// <summary>
    /// The plug-in ships no locale resources of its own, so there is nothing to add.
    /// </summary>
    public override void Up()
    {
    }
}
