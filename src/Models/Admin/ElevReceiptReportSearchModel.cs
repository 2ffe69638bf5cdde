/*
 * Carries the admin filter values for listing receipt reports: approval by customer and by owner,
 * a creation date range, title text, a customer and a contract. It also holds the select-list
 * options each dropdown offers. As a BaseSearchModel it also carries nopCommerce's paging fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevReceiptReport search model
/// </summary>
public record ElevReceiptReportSearchModel : BaseSearchModel
{

    #region Ctor

    /// <summary>
    /// Each option list starts empty, so a view that renders the dropdowns gets a list rather than
    /// null before any options are added.
    /// </summary>
    public ElevReceiptReportSearchModel()
    {
        AvailableApprovedByCustomerOptions = new List<SelectListItem>();
        AvailableApprovedByOwnerOptions = new List<SelectListItem>();
        Availablecontracts = new List<SelectListItem>();
        AvailableCustomers = new List<SelectListItem>();
    }

    #endregion

    #region Properties
    /// <summary>
    /// The chosen dropdown value as an int, picked from the items in
    /// AvailableApprovedByCustomerOptions.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer")]
    public int SearchApprovedByCustomerId { get; set; }
    public IList<SelectListItem> AvailableApprovedByCustomerOptions { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner")]
    public int SearchApprovedByOwnerId { get; set; }
    public IList<SelectListItem> AvailableApprovedByOwnerOptions { get; set; }

    /// <summary>
    /// Nullable so this end of the range can be left blank, and the DateNullable hint selects the
    /// matching editor template.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
    public string SearchTitle { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CustomerName")]
    public int SearchCustomerId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Contract")]
    public int SearchContractId { get; set; }
    public IList<SelectListItem> Availablecontracts { get; set; }
    public IList<SelectListItem> AvailableCustomers { get; set; }
    #endregion
}
