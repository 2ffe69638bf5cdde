/*
 * Declares the contract for importing customers from an uploaded file under given import settings.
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
    public interface ICustomerImportService
    {
        /// <summary>
        /// Takes the uploaded IFormFile and an ImportSettingsModel and returns a plain Task with no
        /// result, so callers must await it before relying on the import.
        /// </summary>
        Task ImportCustomersAsync(IFormFile file, ImportSettingsModel settings);
    }
}
