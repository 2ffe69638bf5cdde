/*
 * Carries one language's translation of an installment's Name and PaymentCondition, picked by
 * LanguageId; the numeric amounts stay language-independent on
 * ElevContractExtensionValueInstallmentsModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevContractExtensionValueInstallmentsLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.PaymentCondition")]
    public string PaymentCondition { get; set; }

    #endregion
}
