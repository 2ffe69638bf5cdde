/*
 * Backs the admin form for one installment of an elev contract extension value. It holds the
 * default-language name and payment condition, the amounts, the owning value's Id, and
 * per-language translations in Locales.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevContractExtensionValueInstallmentsModel : BaseNopEntityModel, ILocalizedModel<ElevContractExtensionValueInstallmentsLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Locales starts as an empty list so binding and views never meet null.
    /// </summary>
    public ElevContractExtensionValueInstallmentsModel()
    {
        Locales = new List<ElevContractExtensionValueInstallmentsLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.PaymentCondition")]
    public string PaymentCondition { get; set; }

    /// <summary>
    /// PaymentPercentage and Payment are stored separately, and nothing here derives one from the
    /// other.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.PaymentPercentage")]
    public decimal PaymentPercentage { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Payment")]
    public decimal Payment { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_contractextension_value")]
    public int ElevContractExtensionValueId { get; set; }

    public IList<ElevContractExtensionValueInstallmentsLocalizedModel> Locales { get; set; }

    #endregion
}
