// Stand-in for the Nop platform's NopResourceDisplayNameAttribute, a display name given as a locale resource key (Nop.Web.Framework).
using System.ComponentModel;

namespace Nop.Web.Framework.Mvc.ModelBinding;

/// <summary>
/// DisplayName is the resource key itself; the host may look the text up with
/// ILocalizationService.GetResourceAsync(ResourceKey) when it renders labels.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
public sealed partial class NopResourceDisplayNameAttribute : DisplayNameAttribute, IModelAttribute
{
    public NopResourceDisplayNameAttribute(string resourceKey) : base(resourceKey)
    {
        ResourceKey = resourceKey;
    }

    public string ResourceKey { get; }

    public string Name => nameof(NopResourceDisplayNameAttribute);
}
