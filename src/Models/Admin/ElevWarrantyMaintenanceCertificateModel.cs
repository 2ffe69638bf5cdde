/*
 * Carries one warranty and maintenance certificate between the admin pages and their views. It
 * holds the certificate date and number, the ids of its customer, store, elevator type,
 * corporation and receipt report, the elevator count, and the default texts, with the entity Id
 * inherited from BaseNopEntityModel. Per-language copies of the texts sit in Locales. The
 * Available lists hold dropdown options, and whatever builds the model must fill them before the
 * form is rendered.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevWarrantyMaintenanceCertificateModel : BaseNopEntityModel, ILocalizedModel<ElevWarrantyMaintenanceCertificateLocalizedModel>
{
     /// <summary>
     /// Starts every list empty rather than null, so code can add to them and views can enumerate
     /// them without null checks.
     /// </summary>
     public ElevWarrantyMaintenanceCertificateModel()
    {
        Locales = new List<ElevWarrantyMaintenanceCertificateLocalizedModel>();
        AvailableStores = new List<SelectListItem>();
        AvailableCustomers = new List<SelectListItem>();
        AvailableElevatorTypes = new List<SelectListItem>();
        AvailableCorporations = new List<SelectListItem>();
        AvailableReceiptReports = new List<SelectListItem>();
    }

    /// <summary>
    /// Address to return to after the form is handled; nothing in this model sets it.
    /// </summary>
    public string ReturnUrl { get; set; }

    /// <summary>
    /// Uses the DateNullable editor template, but the property type is a non-nullable DateTime, so
    /// it always holds a value, DateTime.MinValue by default.
    /// </summary>
    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.WarrantyMaintenanceCertificateDateUtc")]
    public DateTime WarrantyMaintenanceCertificateDateUtc { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.WarrantyMaintenanceCertificateNum")]
    public string WarrantyMaintenanceCertificateNum { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.Title")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.CustomerId")]
    public int CustomerId { get; set; }
    /// <summary>
    /// Display text kept alongside CustomerId; nullable, so it can be absent while the id is set.
    /// </summary>
    public string? CustomerName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.StoreId")]
    public int StoreId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ElevTypeId")]
    public int ElevTypeId { get; set; }
    public string? ElevTypeName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ElevatorsNumber")]
    public int ElevatorsNumber { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.CorporateId")]
    public int CorporateId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.Header")]
    public string Header { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ProjectName")]
    public string ProjectName { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ProjectAddress")]
    public string ProjectAddress { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.WarrantyNote")]
    public string WarrantyNote { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.MaintenanceNote")]
    public string MaintenanceNote { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.ElevReceiptReportId")]
    public int ElevReceiptReportId { get; set; }

    public IList<SelectListItem> AvailableStores { get; set; }
    public IList<SelectListItem> AvailableElevatorTypes { get; set; }
    public IList<SelectListItem> AvailableCustomers { get; set; }
    public IList<SelectListItem> AvailableCorporations { get; set; }
    public IList<SelectListItem> AvailableReceiptReports { get; set; }

    /// <summary>
    /// Per-language counterparts of Title, Header, ProjectName, ProjectAddress, WarrantyNote and
    /// MaintenanceNote above, which hold the default values.
    /// </summary>
    public IList<ElevWarrantyMaintenanceCertificateLocalizedModel> Locales { get; set; }


}
