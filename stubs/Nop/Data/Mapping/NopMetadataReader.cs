// Stand-in for the Nop platform's linq2db mapping of entities: table = type name, columns by NopMappingConventions, Id the identity key (Nop.Data).
using System.Reflection;
using LinqToDB.Mapping;
using LinqToDB.Metadata;
using Nop.Core;

namespace Nop.Data.Mapping;

public partial class NopMetadataReader : IMetadataReader
{
    public MappingAttribute[] GetAttributes(Type type)
    {
        if (!typeof(BaseEntity).IsAssignableFrom(type))
            return Array.Empty<MappingAttribute>();

        return new MappingAttribute[]
        {
            new TableAttribute(NameCompatibilityManager.GetTableName(type)) { IsColumnAttributeRequired = true }
        };
    }

    public MappingAttribute[] GetAttributes(Type type, MemberInfo memberInfo)
    {
        if (!typeof(BaseEntity).IsAssignableFrom(type) || memberInfo is not PropertyInfo property)
            return Array.Empty<MappingAttribute>();

        var column = NopMappingConventions.GetColumnProperties(type).FirstOrDefault(p => p.Name == property.Name);
        if (column == null)
            return new MappingAttribute[] { new NotColumnAttribute() };

        var columnAttribute = new ColumnAttribute(NameCompatibilityManager.GetColumnName(type, column.Name))
        {
            CanBeNull = NopMappingConventions.IsNullable(column.PropertyType)
        };

        if (NopMappingConventions.IsIdentity(column))
            return new MappingAttribute[] { columnAttribute, new PrimaryKeyAttribute(), new IdentityAttribute() };

        return new MappingAttribute[] { columnAttribute };
    }

    public MemberInfo[] GetDynamicColumns(Type type) => Array.Empty<MemberInfo>();

    public string GetObjectID() => "." + nameof(NopMetadataReader) + ".";
}
