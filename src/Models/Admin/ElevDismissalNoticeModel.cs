/*
 * An admin view model for one dismissal notice record. It carries the notice's own fields, the
 * option lists for its dropdowns, per-language variants, and a nested search model for the
 * notice's detail rows. Each property's label comes from its NopResourceDisplayName resource key.
 * The constructor fills every collection and the nested model with empty instances, so a view can
 * read them before anything has been loaded.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;


namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Deriving from BaseNopEntityModel supplies the entity identifier. ILocalizedModel&lt;T&gt; is the
/// contract that requires the Locales list further down.
/// </summary>
public record ElevDismissalNoticeModel : BaseNopEntityModel, ILocalizedModel<ElevDismissalNoticeLocalizedModel>
{
    #region ctor

	/// <summary>
	/// Every reference-typed collection starts empty rather than null. A freshly constructed model
	/// can therefore be rendered or enumerated straight away, with no null checks.
	/// </summary>
	public ElevDismissalNoticeModel()
    {
		AvailableCorporates = new List<SelectListItem>();
		AvailableFromDeparments = new List<SelectListItem>();
		AvailableNoticeRequester = new List<SelectListItem>();

		AvailableManagerOfNoticeRequester = new List<SelectListItem>();
		AvailableAccountsDepartmentRepresentative = new List<SelectListItem>();
		AvailableAccountsDepartmentReviewer = new List<SelectListItem>();
		AvailableRecipient = new List<SelectListItem>();
		AvailableContract = new List<SelectListItem>();
		AvailableElevGenElevator = new List<SelectListItem>();



		// Starts with no entries. Only items added later appear as per-language values.
		Locales = new List<ElevDismissalNoticeLocalizedModel>();

        //передаем параметры в модель со списком р/р 
        this.ElevDismissalNoticeDetailSearchModel = new ElevDismissalNoticeDetailSearchModel();
    }
    
    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]
	public string Title { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.DismissalNoticeNum")]
    public string DismissalNoticeNum { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.ElevatorNum")]
    public string ElevatorNum { get; set; }

    /// <summary>
    /// Nullable, so a notice with no date holds null instead of DateTime.MinValue.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.RequestDateUtc")]
    public DateTime? NoticeDate { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.IsCash")]
    public bool IsCash { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.IsCheck")]
    public bool IsCheck { get; set; }

    /// <summary>
    /// SumWithoutTax, Tax and TotalWithTax are stored independently. Nothing in this model derives
    /// one from the others or checks that they agree.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.SumWithoutTax")]
    public decimal SumWithoutTax { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Tax")]
    public decimal Tax { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.TotalWithTax")]
    public decimal TotalWithTax { get; set; }

    /// <summary>
    /// Plain text fields kept next to the numeric totals. Nothing here keeps them in step with the
    /// decimal values.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.TotalWithTaxWritten")]
    public string TotalWithTaxWritten { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.TotalForAccount")]
    public string TotalForAccount { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.FromMaintenanceDeparment")]
    public bool FromMaintenanceDeparment { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.DepartmentName")]
    public string DeparmentName { get; set; }

    /// <summary>
    /// Shares its resource key with the bool FromMaintenanceDeparment above, so both fields render
    /// with the same label text.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.FromMaintenanceDeparment")]
    public int FromMaintenanceDeparmentId { get; set; }

    /// <summary>
    /// These integer ids are non-nullable, so each one is 0 until a value is set or bound.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.NoticeRequesterId")]
    public int NoticeRequesterId { get; set; }

    /// <summary>
    /// Uses the same resource key as NoticeRequesterId. The id and its display name therefore show
    /// the same label.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.NoticeRequesterId")]
    public string NoticeRequesterName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.ManagerOfNoticeRequesterId")]
    public int ManagerOfNoticeRequesterId { get; set; }



    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.AccountsDepartmentRepresentativeId")]
    public int AccountsDepartmentRepresentativeId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.AccountsDepartmentReviewerId")]
    public int AccountsDepartmentReviewerId { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.RecipientId")]
    public int RecipientId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.ContractId")]
    public int ContractId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.ElevGenElevatorId")]
    public int ElevGenElevatorId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CorporateName")]
    public int CorporationId { get; set; }

    /// <summary>
    /// Shares the CorporateName resource key with CorporationId, pairing the stored id with its
    /// display text.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CorporateName")]
    public string CorporateName { get; set; }




	/// <summary>
	/// These SelectListItem lists supply dropdown options. Each item's string Value is what binds
	/// back into the matching integer id property on post.
	/// </summary>
	public IList<SelectListItem> AvailableCorporates { get; set; } 

	public IList<SelectListItem> AvailableFromDeparments { get; set; } 

	public IList<SelectListItem> AvailableNoticeRequester { get; set; } 

	public IList<SelectListItem> AvailableManagerOfNoticeRequester { get; set; } 

	public IList<SelectListItem> AvailableAccountsDepartmentRepresentative { get; set; } 

	public IList<SelectListItem> AvailableAccountsDepartmentReviewer { get; set; } 

	public IList<SelectListItem> AvailableRecipient { get; set; } 

	public IList<SelectListItem> AvailableContract { get; set; } 

	public IList<SelectListItem> AvailableElevGenElevator { get; set; }



    public IList<ElevDismissalNoticeLocalizedModel> Locales { get; set; }

    #region p/p модели со списком детализации для отображения на одной странице

    /// <summary>
    /// Created in the constructor, so the details grid embedded on the same page always receives a
    /// non-null search model.
    /// </summary>
    public ElevDismissalNoticeDetailSearchModel ElevDismissalNoticeDetailSearchModel { get; set; }

    #endregion
    #endregion
}
