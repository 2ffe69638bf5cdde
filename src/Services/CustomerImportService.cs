/*
 * Imports customers from an uploaded Excel workbook into the store's customer, password, address
 * and role tables. ImportCustomersAsync first has ParseExcelFileAsync read every data row into a
 * CustomerDataModel list, so a cell that cannot be read stops the run before any record is
 * written. Each row is then matched to a stored customer by CustomerGuid. New customers get their
 * password, address and role rows created, and existing ones are changed only when
 * settings.OverwriteExistingCustomers is set. The name and phone generic attributes are saved for
 * every row, whatever that setting says.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Models;
using Nop.Services.Common;
using Nop.Services.Customers;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class CustomerImportService : ICustomerImportService
    {
        /// <summary>
        /// The repositories give direct table access for customers, passwords, roles, addresses and
        /// address links, while role membership goes through _customerService.
        /// </summary>
        private readonly IRepository<Customer> _customerRepository;
        private readonly IRepository<CustomerPassword> _passwordRepository;
        private readonly IRepository<CustomerRole> _roleRepository;
        private readonly IRepository<Address> _addressRepository;
        private readonly IRepository<CustomerAddressMapping> _customerAddressRepository;
        private readonly ICustomerService _customerService;
        private readonly IGenericAttributeService _genericAttributeService;

        public CustomerImportService(IRepository<Customer> customerRepository, IRepository<CustomerPassword> passwordRepository, IRepository<CustomerRole> roleRepository, IRepository<Address> addressRepository, IRepository<CustomerAddressMapping> customerAddressRepository, ICustomerService customerService, IGenericAttributeService genericAttributeService)
        {
            _genericAttributeService = genericAttributeService;
            _customerRepository = customerRepository;
            _passwordRepository = passwordRepository;
            _roleRepository = roleRepository;
            _addressRepository = addressRepository;
            _customerAddressRepository = customerAddressRepository;
            _customerService = customerService;
        }

        /// <summary>
        /// Rows are handled one at a time in sheet order. Each row's customer, attribute, password,
        /// address and role writes are made as separate repository or service calls, one after
        /// another.
        /// </summary>
        public async Task ImportCustomersAsync(IFormFile file, ImportSettingsModel settings)
        {
            var customers = await ParseExcelFileAsync(file);

            foreach (var data in customers)
            {
                // A row whose CustomerGuid is already in the table is treated as that customer. If
                // two rows share a guid, the second finds the customer the first one inserted.
                var customer = await _customerRepository.Table.FirstOrDefaultAsync(c => c.CustomerGuid == data.CustomerGuid);

                // A new customer gets CreatedOnUtc set to the time of import, not a sheet value.
                // The sheet's guid is kept, so running the same file again matches these rows.
                if (customer == null)
                {
                    customer = new Customer
                    {
                        CustomerGuid = data.CustomerGuid,
                        Username = data.Username,
                        Email = data.Email,
                        IsTaxExempt = data.IsTaxExempt,
                        Active = data.Active,
                        Deleted = data.Deleted,
                        CreatedOnUtc = DateTime.UtcNow
                    };
                    await _customerRepository.InsertAsync(customer);
                }
                else if (settings.OverwriteExistingCustomers)
                {
                    // Overwrite copies the sheet values over the stored ones and leaves
                    // CreatedOnUtc as it was. With overwrite off, the customer row stays
                    // unchanged, but the password, address and role steps below still run.
                    customer.Username = data.Username;
                    customer.Email = data.Email;
                    customer.IsTaxExempt = data.IsTaxExempt;
                    customer.Active = data.Active;
                    customer.Deleted = data.Deleted;
                    await _customerRepository.UpdateAsync(customer);
                }


                // These three attributes are saved for each row, including an existing customer
                // when overwrite is off, so the sheet's names and phone take the place of the
                // stored ones.
                await _genericAttributeService.SaveAttributeAsync(customer, "FirstName", data.FirstName);
                await _genericAttributeService.SaveAttributeAsync(customer, "LastName", data.LastName);
                await _genericAttributeService.SaveAttributeAsync(customer, "phone", data.PhoneNumber);


                // customer.Id is read here after the insert above, so a new customer's password
                // row links to it. Only the first password record found for the customer is
                // examined, and the sheet's Password text and PasswordFormatId are stored as
                // given.
                var customerPassword = await _passwordRepository.Table.FirstOrDefaultAsync(p => p.CustomerId == customer.Id);
                if (customerPassword == null)
                {
                    customerPassword = new CustomerPassword
                    {
                        CustomerId = customer.Id,
                        Password = data.Password,
                        PasswordFormatId = data.PasswordFormatId
                    };
                    await _passwordRepository.InsertAsync(customerPassword);
                }
                else if (settings.OverwriteExistingCustomers)
                {
                    customerPassword.Password = data.Password;
                    customerPassword.PasswordFormatId = data.PasswordFormatId;
                    await _passwordRepository.UpdateAsync(customerPassword);
                }


                // Only the first address mapping is checked. A customer with no mapping gets a new
                // address plus a mapping row, and with overwrite on, the mapped address is edited
                // in place.
                var customerAddress = await _customerAddressRepository.Table.FirstOrDefaultAsync(ca => ca.CustomerId == customer.Id);
                if (customerAddress == null)
                {
                    var newAddress = new Address
                    {
                        FirstName = data.FirstName,
                        LastName = data.LastName,
                        Company = data.Company,
                        County = data.County,
                        City = data.City,
                        Address1 = data.Address1,
                        ZipPostalCode = data.ZipPostalCode,
                        PhoneNumber = data.PhoneNumber,
                        FaxNumber = data.FaxNumber,
                        CreatedOnUtc = DateTime.UtcNow
                    };
                    await _addressRepository.InsertAsync(newAddress);

                    // The mapping uses newAddress.Id, read after the insert above, so the address
                    // insert must come first.
                    var customerAddressMapping = new CustomerAddressMapping
                    {
                        CustomerId = customer.Id,
                        AddressId = newAddress.Id
                    };
                    await _customerAddressRepository.InsertAsync(customerAddressMapping);
                }
                else if (settings.OverwriteExistingCustomers)
                {
                    var address = await _addressRepository.GetByIdAsync(customerAddress.AddressId);
                    address.FirstName = data.FirstName;
                    address.LastName = data.LastName;
                    address.Company = data.Company;
                    address.County = data.County;
                    address.City = data.City;
                    address.Address1 = data.Address1;
                    address.ZipPostalCode = data.ZipPostalCode;
                    address.PhoneNumber = data.PhoneNumber;
                    address.FaxNumber = data.FaxNumber;
                    await _addressRepository.UpdateAsync(address);
                }


                // CustomerRoles must be a comma-separated list of numeric role ids, for example
                // "1,3". Empty entries, as from an empty cell, are skipped.
                var roles = data.CustomerRoles.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                // Example: the text "2, 5" yields "2" and "5", and each is looked up by id. An id
                // with no role is passed over. A non-numeric entry such as "Admin" makes int.Parse
                // throw, which ends the import at that row.
                foreach (var role in roles)
                {

                    var customerRole = await _roleRepository.GetByIdAsync(int.Parse(role));
                    if (customerRole != null)
                    {
                        // Membership is checked by the role's SystemName, and a mapping is added
                        // only when the customer does not already hold the role.
                        var existingRole = await _customerService.IsInCustomerRoleAsync(customer, customerRole.SystemName);
                        if (!existingRole)
                        {
                            var customerRoleMapping = new CustomerCustomerRoleMapping
                            {
                                CustomerId = customer.Id,
                                CustomerRoleId = customerRole.Id
                            };
                            await _customerService.AddCustomerRoleMappingAsync(customerRoleMapping);
                        }
                        else if (settings.OverwriteExistingCustomers)
                        {
                            // With overwrite on, the existing mapping is removed and the same
                            // customer and role pair is added again, so the customer keeps that
                            // role. Roles the customer holds but the sheet does not list are never
                            // removed.
                            await _customerService.RemoveCustomerRoleMappingAsync(customer, customerRole);

                            var customerRoleMapping = new CustomerCustomerRoleMapping
                            {
                                CustomerId = customer.Id,
                                CustomerRoleId = customerRole.Id
                            };
                            await _customerService.AddCustomerRoleMappingAsync(customerRoleMapping);
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Copies the whole upload into memory, then builds one CustomerDataModel for each row
        /// below the header row of the worksheet at index 0.
        /// </summary>
        private async Task<List<CustomerDataModel>> ParseExcelFileAsync(IFormFile file)
        {
            var customers = new List<CustomerDataModel>();

            using (var stream = new MemoryStream())
            {
                await file.CopyToAsync(stream);
                // EPPlus needs a license context before an ExcelPackage can be created, so this
                // must run before the package is opened.
                ExcelPackage.LicenseContext = LicenseContext.Commercial; // Set license context

                using (var package = new ExcelPackage(stream))
                {
                    var worksheet = package.Workbook.Worksheets[0];
                    var headers = new Dictionary<string, int>();

                    // Header text is trimmed and mapped to its column number. For example, " Email
                    // " in column 3 gives headers["Email"] = 3. A repeated header keeps its last
                    // column, and the order of columns in the sheet does not matter.
                    for (int col = 1; col <= worksheet.Dimension.Columns; col++)
                    {
                        var columnName = worksheet.Cells[1, col].Text.Trim();
                        headers[columnName] = col;
                    }

                    // The loop starts at row 2, after the headers, and reads to the last row of the used range.
                    for (int row = 2; row <= worksheet.Dimension.Rows; row++)
                    {
                        // Every lookup below needs its header present, or the dictionary throws
                        // KeyNotFoundException. Guid.Parse, Boolean.Parse and int.Parse throw on
                        // text they cannot read, so a flag cell must hold "True" or "False" in any
                        // case, not "1" or "Yes". Cells are read through .Text, their formatted
                        // display text.
                        var customer = new CustomerDataModel
                        {
                            CustomerGuid = Guid.Parse(worksheet.Cells[row, headers["CustomerGuid"]].Text),
                            Username = worksheet.Cells[row, headers["Username"]].Text,
                            Email = worksheet.Cells[row, headers["Email"]].Text,
                            IsTaxExempt = Boolean.Parse(worksheet.Cells[row, headers["IsTaxExempt"]].Text),
                            Active = Boolean.Parse(worksheet.Cells[row, headers["Active"]].Text),
                            Deleted = Boolean.Parse(worksheet.Cells[row, headers["Deleted"]].Text),
                            Password = worksheet.Cells[row, headers["Password"]].Text,
                            PasswordFormatId = int.Parse(worksheet.Cells[row, headers["PasswordFormatId"]].Text),
                            CustomerRoles = worksheet.Cells[row, headers["CustomerRoles"]].Text,
                            FirstName = worksheet.Cells[row, headers["FirstName"]].Text,
                            LastName = worksheet.Cells[row, headers["LastName"]].Text,
                            Company = worksheet.Cells[row, headers["Company"]].Text,
                            County = worksheet.Cells[row, headers["County"]].Text,
                            City = worksheet.Cells[row, headers["City"]].Text,
                            Address1 = worksheet.Cells[row, headers["Address1"]].Text,
                            ZipPostalCode = worksheet.Cells[row, headers["ZipPostalCode"]].Text,
                            PhoneNumber = worksheet.Cells[row, headers["PhoneNumber"]].Text,

                            FaxNumber = worksheet.Cells[row, headers["FaxNumber"]].Text,
                        };
                        customers.Add(customer);
                    }
                }
            }

            // Rows come back in sheet order, and that order sets the order of the import.
            return customers;
        }
    }
}
