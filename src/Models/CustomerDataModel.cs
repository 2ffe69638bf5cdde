/*
 * Carries one customer's account, credential, role and contact fields as a flat record, with
 * CustomerGuid as an identifier alongside the inherited entity id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models;

/// <summary>
/// Represents customer data model.
/// </summary>
public record CustomerDataModel : BaseNopEntityModel
{
    #region Properties
    public Guid CustomerGuid { get; set; }
    public string Username { get; set; }
    public string Email { get; set; }
    public bool IsTaxExempt { get; set; }
    public bool Active { get; set; }
    public bool Deleted { get; set; }
    public string Password { get; set; }
    /// <summary>
    /// An integer code that goes with Password; its values are not defined here.
    /// </summary>
    public int PasswordFormatId { get; set; }
    /// <summary>
    /// Roles are held as a single string rather than a collection.
    /// </summary>
    public string CustomerRoles { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Company { get; set; }
    public string County { get; set; }
    public string City { get; set; }
    public string Address1 { get; set; }
    public string ZipPostalCode { get; set; }
    public string PhoneNumber { get; set; }
    public string FaxNumber { get; set; }
    #endregion
}
