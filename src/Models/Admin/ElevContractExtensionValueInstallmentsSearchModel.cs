/*
 * Search parameters for listing the installments of one contract extension value.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
public record ElevContractExtensionValueInstallmentsSearchModel: BaseSearchModel
{
    public int ElevContractExtensionValueId { get; set; }
}
