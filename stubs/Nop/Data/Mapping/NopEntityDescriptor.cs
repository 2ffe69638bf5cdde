// Stand-in for the Nop platform's NopEntityDescriptor and NopEntityFieldDescriptor, an entity's table and columns (Nop.Data).
namespace Nop.Data.Mapping;

public partial class NopEntityDescriptor
{
    public string EntityName { get; set; }
    public string SchemaName { get; set; }
    public ICollection<NopEntityFieldDescriptor> Fields { get; set; } = new List<NopEntityFieldDescriptor>();
}

public partial class NopEntityFieldDescriptor
{
    public string Name { get; set; }
    public bool IsIdentity { get; set; }
    public bool IsNullable { get; set; }
    public bool IsPrimaryKey { get; set; }
    public bool IsUnique { get; set; }
    /// <summary>Total digits of a decimal column.</summary>
    public int? Precision { get; set; }
    /// <summary>Digits after the point of a decimal column.</summary>
    public int? Scale { get; set; }
    /// <summary>Maximum length of a text column; null when unbounded.</summary>
    public int? Size { get; set; }
    public Type Type { get; set; }
}
