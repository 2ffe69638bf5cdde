/*
 * Defines the back-office model for a bank record and its per-language companion record. The main
 * record holds default text and account fields, plus a Locales list whose entries each carry a
 * LanguageId and that language's Name and FullDescription, matching nopCommerce's ILocalizedModel
 * shape. The constructor starts both lists empty.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevBankModel : BaseNopEntityModel, ILocalizedModel<ElevBankLocalizedModel>
{
    #region Ctor
    /// <summary>
    /// Both collections start empty rather than null, so code that fills them, or a view that
    /// enumerates them, needs no null check.
    /// </summary>
    public ElevBankModel()
    {
        Locales = new List<ElevBankLocalizedModel>();
        AvailableCorporates = new List<SelectListItem>();
    }
    #endregion

    #region Properties
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDescription { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_bank.AccountName")]
    public string AccountName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_bank.AccountNumber")]
    public string AccountNumber { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_bank.Iban")]
    public string Iban { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CorporateName")]
    public int CorporateId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CorporateName")]
    public string CorporateName { get; set; }

    public IList<SelectListItem> AvailableCorporates { get; set; }

    /// <summary>
    /// Each entry holds the Name and FullDescription text for the language identified by its
    /// LanguageId.
    /// </summary>
    public IList<ElevBankLocalizedModel> Locales { get; set; }
    #endregion
}

#region Localized Model
public record ElevBankLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDescription { get; set; }
}
#endregion
