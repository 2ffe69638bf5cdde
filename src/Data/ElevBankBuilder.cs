/*
 * Maps the elev_bank table and makes CorporateId an integer foreign key to elev_corporation.
 */
using System.Data;
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevBankBuilder : NopEntityBuilder<elev_bank>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
            // Cascade delete means that removing a corporation row also removes its bank rows.
            table.WithColumn(nameof(elev_bank.CorporateId)).AsInt32()
                .ForeignKey<elev_corporation>(onDelete: Rule.Cascade);
        }
    }
}
