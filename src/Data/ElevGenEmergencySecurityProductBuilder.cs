/*
 * Maps rows pairing an emergency security record with a catalog Product, so one security record
 * can list several products. Both foreign keys cascade, so a pairing row is deleted when either
 * side is deleted.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevGenEmergencySecurityProductBuilder : NopEntityBuilder<elev_gen_emergency_security_product>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn("ProductId")
            .AsInt32()
            .ForeignKey<Product>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevGenEmergencySecurityId")
            .AsInt32()
            .ForeignKey<elev_gen_emergency_security>(onDelete: System.Data.Rule.Cascade);
    }
}
