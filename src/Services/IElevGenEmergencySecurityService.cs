/*
 * Declares asynchronous operations for elev_gen_emergency_security records and their
 * elev_gen_emergency_security_product rows. Parents are found by id or through a paged search.
 * Products are listed per parent without paging or changed one row at a time.
 */
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Services.Localization;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using System.Xml.XPath;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevGenEmergencySecurityService
    {
        Task DeleteElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity);

        Task DeleteElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);

        /// <summary>
        /// Returns a plain IList for one parent id; "DProducts" in the name is spelled as written.
        /// </summary>
        Task<IList<elev_gen_emergency_security_product>> GetAllElevGenEmergencySecurityDProductsAsync(int elevGenEmergencySecurityId);

        /// <summary>
        /// elevManufactureOfId defaults to 0 and searchTitle to null; the method name ends in
        /// "Securitys" as written, and pageSize defaults to int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_gen_emergency_security>> GetAllElevGenEmergencySecuritysAsync(int elevManufactureOfId = 0, string searchTitle = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_gen_emergency_security> GetElevGenEmergencySecurityByIdAsync(int elevGenEmergencySecurityId);

        Task<elev_gen_emergency_security_product> GetElevGenEmergencySecurityProductByIdAsync(int elevGenEmergencySecurityProductId);

        Task InsertElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity);

        Task InsertElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);

        Task UpdateElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity);

        Task UpdateElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);
    }
}
