/*
 * Collects what is needed to create a customer from a quote in one small form: login details, name
 * and company, address parts, phone, two plugin flags and role membership. Most text fields have a
 * bool Enabled companion, and each dropdown-backed value (country, state, roles) pairs an id or id
 * list with an option list. The constructor makes those option lists and the selected role list
 * empty so they are never null on a new model. The role pair is the part IAclSupportedModel asks
 * for.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a model to create a customer quickly from a quote
    /// </summary>
    public record CustomerMiniModel : BaseNopModel, IAclSupportedModel
    {
        #region Ctor

        /// <summary>
        /// Creates the role, country and state lists empty; no other property is given a starting
        /// value, so strings stay null and bools stay false.
        /// </summary>
        public CustomerMiniModel()
        {
            SelectedCustomerRoleIds = new List<int>();
            AvailableCustomerRoles = new List<SelectListItem>();
            AvailableCountries = new List<SelectListItem>();
            AvailableStates = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Marked as an email address through DataType, which tells editors and templates how to
        /// treat the value.
        /// </summary>
        [DataType(DataType.EmailAddress)]
        [NopResourceDisplayName("Admin.Customers.Customers.Fields.Email")]
        public string Email { get; set; }

        /// <summary>
        /// NoTrim keeps leading and trailing spaces in the entered password, and DataType.Password
        /// marks it as a password field.
        /// </summary>
        [DataType(DataType.Password)]
        [NoTrim]
        [NopResourceDisplayName("Admin.Customers.Customers.Fields.Password")]
        public string Password { get; set; }

        /// <summary>
        /// False until set, so a model that never sets it describes an inactive customer.
        /// </summary>
        [NopResourceDisplayName("Admin.Customers.Customers.Fields.Active")]
        public bool Active { get; set; }

        /// <summary>
        /// Bool paired with FirstName; unlike the field it has no display resource, since it is a
        /// flag and not an input.
        /// </summary>
        public bool FirstNameEnabled { get; set; }

        [NopResourceDisplayName("Admin.Customers.Customers.Fields.FirstName")]
        public string FirstName { get; set; }

        public bool LastNameEnabled { get; set; }

        [NopResourceDisplayName("Admin.Customers.Customers.Fields.LastName")]
        public string LastName { get; set; }

        public bool CompanyEnabled { get; set; }

        [NopResourceDisplayName("Admin.Customers.Customers.Fields.Company")]
        public string Company { get; set; }

        public bool StreetAddressEnabled { get; set; }

        [NopResourceDisplayName("Admin.Customers.Customers.Fields.StreetAddress")]
        public string StreetAddress { get; set; }

        /// <summary>
        /// Second street line, with its own flag separate from StreetAddressEnabled.
        /// </summary>
        public bool StreetAddress2Enabled { get; set; }

        [NopResourceDisplayName("Admin.Customers.Customers.Fields.StreetAddress2")]
        public string StreetAddress2 { get; set; }

        public bool ZipPostalCodeEnabled { get; set; }

        [NopResourceDisplayName("Admin.Customers.Customers.Fields.ZipPostalCode")]
        public string ZipPostalCode { get; set; }

        public bool CityEnabled { get; set; }

        [NopResourceDisplayName("Admin.Customers.Customers.Fields.City")]
        public string City { get; set; }

        /// <summary>
        /// Unlike its neighbours, County has no matching Enabled flag in this model.
        /// </summary>
        [NopResourceDisplayName("Admin.Customers.Customers.Fields.County")]
        public string County { get; set; }

        public bool CountryEnabled { get; set; }

        /// <summary>
        /// Country id chosen from AvailableCountries; it reads 0 until set.
        /// </summary>
        [NopResourceDisplayName("Admin.Customers.Customers.Fields.Country")]
        public int CountryId { get; set; }

        public IList<SelectListItem> AvailableCountries { get; set; }

        public bool StateProvinceEnabled { get; set; }

        /// <summary>
        /// State or province id chosen from AvailableStates, kept apart from CountryId in this
        /// model.
        /// </summary>
        [NopResourceDisplayName("Admin.Customers.Customers.Fields.StateProvince")]
        public int StateProvinceId { get; set; }

        public IList<SelectListItem> AvailableStates { get; set; }

        /// <summary>
        /// Companion flag for Phone, in the same pattern as the other Enabled properties.
        /// </summary>
        public bool PhoneEnabled { get; set; }

        [DataType(DataType.PhoneNumber)]
        [NopResourceDisplayName("Admin.Customers.Customers.Fields.Phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Plugin-specific flag, labelled through a plugin resource key rather than an admin
        /// customer key.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.IsEmployee")]
        public bool IsEmployee { get; set; }

        /// <summary>
        /// Second plugin flag, also false until set.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.IsCompany")]
        public bool IsCompany { get; set; }

        /// <summary>
        /// Multi-select of role ids; the list is empty until something adds ids, and duplicates are
        /// not prevented here.
        /// </summary>
        [NopResourceDisplayName("Admin.Customers.Customers.Fields.CustomerRoles")]
        public IList<int> SelectedCustomerRoleIds { get; set; }

        /// <summary>
        /// Role options that the ids in SelectedCustomerRoleIds are picked from.
        /// </summary>
        public IList<SelectListItem> AvailableCustomerRoles { get; set; }

        #endregion
    }
}
