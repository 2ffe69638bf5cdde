// Stand-in for the Nop platform's install schema: only the platform tables the plug-in touches (Nop.Data).
using FluentMigrator;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Logging;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.ScheduleTasks;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Stores;
using Nop.Data.Extensions;
using Nop.Data.Mapping;

namespace Nop.Data.Migrations;

/// <summary>Runs before every plug-in migration (those date from 2023).</summary>
[NopMigration("2020-01-01 00:00:00", "Nop platform base schema", MigrationProcessType.Installation)]
public class PlatformSchemaMigration : ForwardOnlyMigration
{
    public override void Up()
    {
        CreateTable<Customer>();
        CreateTable<CustomerRole>();
        CreateTable<CustomerCustomerRoleMapping>();
        CreateTable<CustomerPassword>();
        CreateTable<Address>();
        CreateTable<CustomerAddressMapping>();
        CreateTable<Product>();
        CreateTable<Store>();
        CreateTable<Language>();
        CreateTable<Setting>();
        CreateTable<LocaleStringResource>();
        CreateTable<LocalizedProperty>();
        CreateTable<GenericAttribute>();
        CreateTable<MessageTemplate>();
        CreateTable<QueuedEmail>();
        CreateTable<EmailAccount>();
        CreateTable<ScheduleTask>();
        CreateTable<PermissionRecord>();
        CreateTable<PermissionRecordCustomerRoleMapping>();
        CreateTable<ActivityLog>();
        CreateTable<Picture>();
        CreateTable<UrlRecord>();
    }

    private void CreateTable<TEntity>() where TEntity : BaseEntity
    {
        // Skips a table that already exists, where the platform's install schema creates each of
        // its tables without checking.
        if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(TEntity))).Exists())
            Create.TableFor<TEntity>();
    }
}
