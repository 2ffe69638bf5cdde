// Stand-in for the Nop platform's BaseNopModel, the base record of all models (Nop.Web.Framework).
namespace Nop.Web.Framework.Models;

public partial record BaseNopModel
{
    /// <summary>Extra values a form may carry beyond the model's own properties.</summary>
    public Dictionary<string, string> CustomProperties { get; set; } = new();
}
