/*
 * Links each corporation to a platform Address with a cascading foreign key. Deleting the address
 * deletes the corporation and the rows that cascade from it.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Common;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevCorporationBuilder : NopEntityBuilder<elev_corporation>
{
    #region Methods

    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        table.WithColumn(nameof(elev_corporation.AddressId)).AsInt32().ForeignKey<Address>(onDelete: System.Data.Rule.Cascade);
    }

    #endregion
}
