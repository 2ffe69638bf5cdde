// Stand-in for the Nop platform's NoTrimAttribute, marking a model property whose posted value is kept untrimmed (Nop.Web.Framework).
namespace Nop.Web.Framework.Mvc.ModelBinding;

/// <summary>A marker: the stand-in trims no posted values, so nothing reads it.</summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed partial class NoTrimAttribute : Attribute
{
}
