/*
 * Admin form model that adds optional map coordinates, a street line and a picture reference to an
 * address record. The record's Id comes from BaseNopEntityModel.
 */
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevAddressExtentionModel : BaseNopEntityModel
    {
        #region Ctor

        public ElevAddressExtentionModel()
        { }

        #endregion Ctor

        #region Properties

        /// <summary>
        /// Nullable, so an address with no known position stays empty instead of being read as
        /// coordinate zero.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Latitude")]
        public decimal? Latitude { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Longitude")]
        public decimal? Longitude { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Address1")]
        public string Address1 { get; set; }

        /// <summary>
        /// UIHint picks the editor view template named Picture for editing this id.
        /// </summary>
        [UIHint("Picture")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.HomeInterancePicture")]
        public int PictureId { get; set; }

        #endregion Properties
    }
}
