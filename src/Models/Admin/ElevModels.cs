using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a product list model to add to the generated cabins list
/// </summary>
public record AddProductToElevGenCabinListModel : BasePagedListModel<ProductModel>
{
}

/// <summary>
/// Represents a product list model to add to the changed parts assay list
/// </summary>
public record AddProductToElevChangedPartsAssayListModel : BasePagedListModel<ProductModel>
{
}
