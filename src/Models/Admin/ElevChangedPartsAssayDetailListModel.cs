using FluentValidation;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using System.Net.Mail;
using Nop.Web.Framework.Validators;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    #region List
    public partial record ElevChangedPartsAssayDetailListModel : BasePagedListModel<ElevChangedPartsAssayDetailModel>
    {
    }

    #endregion
}
