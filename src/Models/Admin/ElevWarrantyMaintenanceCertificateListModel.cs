using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents ElevWarrantyMaintenanceCertificate list model
/// </summary>
public record ElevWarrantyMaintenanceCertificateListModel : BasePagedListModel<ElevWarrantyMaintenanceCertificateModel>
{
}
