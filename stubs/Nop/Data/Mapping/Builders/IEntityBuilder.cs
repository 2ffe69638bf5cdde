// Stand-in for the Nop platform's IEntityBuilder, an entity's table-column mapping (Nop.Data).
using FluentMigrator.Builders.Create.Table;

namespace Nop.Data.Mapping.Builders;

public partial interface IEntityBuilder
{
    void MapEntity(CreateTableExpressionBuilder table);
}
