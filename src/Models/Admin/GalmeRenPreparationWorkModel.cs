/*
 * Admin edit model for a preparation-work record: the default-language Name, Description and Body,
 * per-language copies in Locales, and a nested detail search model. The constructor creates the
 * list and the search model so views and binding can read them without null checks on a new
 * record.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a galmeRenPreparationWork model
/// </summary>
public partial record GalmeRenPreparationWorkModel : BaseNopEntityModel, ILocalizedModel<GalmeRenPreparationWorkLocalizedModel>
{
    #region Ctor

    public GalmeRenPreparationWorkModel()
    {
        Locales = new List<GalmeRenPreparationWorkLocalizedModel>();
        // Starts with no parent id set, so GalmeRenPreparationWorkId stays zero until assigned.
        GalmeRenPreparationWorkDetailSearchModel = new GalmeRenPreparationWorkDetailSearchModel();
    }

    #endregion

    #region Properties
        
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }

    public IList<GalmeRenPreparationWorkLocalizedModel> Locales { get; set; }

    public GalmeRenPreparationWorkDetailSearchModel GalmeRenPreparationWorkDetailSearchModel { get; set; }

    #endregion
}
