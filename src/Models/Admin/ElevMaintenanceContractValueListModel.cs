/*
 * Wraps pages of ElevMaintenanceContractValueModel rows as a paged list model with no added
 * members.
 */
using FluentValidation;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaintenanceContractValueListModel : BasePagedListModel<ElevMaintenanceContractValueModel>
    {
    }
}
