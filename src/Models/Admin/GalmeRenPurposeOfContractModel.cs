/*
 * Admin edit model for a purpose-of-contract record, with default-language Name, Description and
 * Body, per-language copies in Locales, and a DefaultRecord flag. Unlike the preparation-work
 * model it carries no nested detail search model.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a galmeRenPurposeOfContract model
/// </summary>
public partial record GalmeRenPurposeOfContractModel : BaseNopEntityModel, ILocalizedModel<GalmeRenPurposeOfContractLocalizedModel>
{
    #region Ctor

    public GalmeRenPurposeOfContractModel()
    {
        // Created empty so a new record can be bound and rendered before any translations exist.
        Locales = new List<GalmeRenPurposeOfContractLocalizedModel>();
    }

    #endregion

    #region Properties
        
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    public IList<GalmeRenPurposeOfContractLocalizedModel> Locales { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }
    
    /// <summary>
    /// A plain boolean here; nothing in this model limits how many records set it.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }

    #endregion
}
