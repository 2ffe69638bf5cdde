/*
 * Holds one language's translations of a purpose-of-contract record's Name, Description and Body,
 * keyed by LanguageId.
 */
using System.ComponentModel.DataAnnotations;

using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a GalmeRenPurposeOfContract localized model
/// </summary>
public partial record GalmeRenPurposeOfContractLocalizedModel : ILocalizedLocaleModel
{
    #region Properties
        
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    /// <summary>
    /// Uses the plain Description label key, unlike the preparation-work models, which use the
    /// DescriptionWithKeyWords key.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }
    
    #endregion
}
