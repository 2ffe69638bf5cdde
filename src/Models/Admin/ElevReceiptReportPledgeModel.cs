/*
 * Holds one pledge line of a receipt report for an admin form: its text, its sort position and the
 * Id of the report it belongs to. Per-language texts go in Locales, which the constructor starts
 * empty.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevReceiptReportPledgeModel : BaseNopEntityModel, ILocalizedModel<ElevReceiptReportPledgeLocalizedModel>
{
    public ElevReceiptReportPledgeModel()
    {
        Locales = new List<ElevReceiptReportPledgeLocalizedModel>();
    }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutesPledge")]
    public string Pledge { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
    public int DisplayOrder { get; set; }

    public int ElevReceiptReportId { get; set; }

    public IList<ElevReceiptReportPledgeLocalizedModel> Locales { get; set; }
}
