// Stand-in for the Nop platform's NopEntityBuilder<TEntity>, base of the plug-in's table builders (Nop.Data).
using FluentMigrator.Builders.Create.Table;
using Nop.Core;

namespace Nop.Data.Mapping.Builders;

public abstract partial class NopEntityBuilder<TEntity> : IEntityBuilder where TEntity : BaseEntity
{
    /// <summary>Adds the entity's own column definitions (keys, foreign keys, defaults) to the table.</summary>
    public abstract void MapEntity(CreateTableExpressionBuilder table);
}
