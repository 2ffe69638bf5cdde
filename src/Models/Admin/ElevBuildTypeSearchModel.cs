using FluentValidation;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using System.Net.Mail;
using Nop.Web.Framework.Validators;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    #region SearchModel
    /// <summary>
    /// Represents an ElevBuildType list search model
    /// </summary>
    public partial record ElevBuildTypeSearchModel : BaseSearchModel
    {
        #region Ctor
        #endregion

        #region Properties
        #endregion
    }
    #endregion
}
