// Stand-in for the Nop platform's IModelAttribute, an attribute carrying extra model metadata (Nop.Web.Framework).
namespace Nop.Web.Framework.Mvc.ModelBinding;

public partial interface IModelAttribute
{
    /// <summary>The key the attribute's value is kept under in the model metadata's AdditionalValues.</summary>
    string Name { get; }
}
