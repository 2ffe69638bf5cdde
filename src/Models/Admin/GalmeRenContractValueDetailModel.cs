/*
 * Admin view models for one payment entry of a contract value, plus a per-language variant for its
 * translatable text. The main record holds the payment's amount and percentage, a stage and stage
 * detail chosen by id, due and pay-off dates, a paid flag, a receipt number, a picture id and an
 * ordering value. Labels come from resource keys through NopResourceDisplayName. Locales carries
 * the translated Name and PaymentCondition, each tagged with a LanguageId.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
/// <summary>
/// Represents an galmeren contract value detail model
/// </summary>
public record GalmeRenContractValueDetailModel : BaseNopEntityModel, ILocalizedModel<GalmeRenContractValueDetailLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Creates the option lists and Locales empty rather than null, so views can enumerate them
    /// before the caller fills them.
    /// </summary>
    public GalmeRenContractValueDetailModel()
    {
        AvailableElevStages = new List<SelectListItem>();
        AvailableElevStageDetails = new List<SelectListItem>();
        Locales = new List<GalmeRenContractValueDetailLocalizedModel>();
    }

    #endregion

    #region Properties

    public int GalmeRenContractValueId { get; set; }

    public string ReturnUrl { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.PaymentCondition")]
    public string PaymentCondition { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.PaymentPercentage")]
    public decimal PaymentPercentage { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.Payment")]
    public decimal Payment { get; set; }

    /// <summary>
    /// Shares its resource key with ElevStageId, so both show the same label.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Stage")]
    public string ElevStageName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Stage")]
    public int ElevStageId { get; set; }

    /// <summary>
    /// Dropdown options for the stage and stage detail selectors; the constructor leaves them
    /// empty.
    /// </summary>
    public IList<SelectListItem> AvailableElevStages { get; set; }
    public IList<SelectListItem> AvailableElevStageDetails { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail")]
    public int ElevStageDetailId { get; set; }


    public string ElevStageDetailName { get; set; }


    /// <summary>
    /// Nullable, so an entry can exist without a pay-off date.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PayOffDate")]
    public DateTime? PayOffDate { get; set; }

    /// <summary>
    /// Non-nullable, so an unbound value falls back to DateTime.MinValue.
    /// </summary>
    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail.DueDate")]
    public DateTime DueDate { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PaidOff")]
    public bool PaidOff { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PaymentReceiptNumber")]
    public string PaymentReceiptNumber { get; set; }

    /// <summary>
    /// Rendered with the Picture editor template; holds 0 until a picture is chosen.
    /// </summary>
    [UIHint("Picture")]
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Picture")]
    public int PictureId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.PayOrder")]
    public int PayOrder { get; set; }

    public IList<GalmeRenContractValueDetailLocalizedModel> Locales { get; set; }

    #endregion
}

/// <summary>
/// Represents an galmeren contract value detail locale model
/// </summary>
public record GalmeRenContractValueDetailLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Identifies the language that the Name and PaymentCondition values in this entry belong to.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.PaymentCondition")]
    public string PaymentCondition { get; set; }

    #endregion
}
