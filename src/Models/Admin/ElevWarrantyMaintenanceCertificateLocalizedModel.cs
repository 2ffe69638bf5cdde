/*
 * Holds one language's version of a certificate's translatable texts: title, header, project name
 * and address, and the warranty and maintenance notes. Instances are collected in the Locales list
 * of ElevWarrantyMaintenanceCertificateModel, one per language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevWarrantyMaintenanceCertificateLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Ties these texts to a language; none of the text fields carry a language of their own.
    /// </summary>
    public int LanguageId { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevWarrantyMaintenanceCertificate.Name")]
    public string Title { get; set; }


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

}
