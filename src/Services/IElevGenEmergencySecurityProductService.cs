/*
 * Declares asynchronous operations for elev_gen_emergency_security_product rows. Next to
 * single-row create, read, update and delete, it has plural members keyed by an int parent id that
 * return or remove several rows.
 */
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevGenEmergencySecurityProductService
    {
        Task DeleteElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);

        /// <summary>
        /// Takes the parent key as an int named elevGenEmergencySecurity, without an Id suffix.
        /// </summary>
        Task DeleteElevGenEmergencySecurityProductsAsync(int elevGenEmergencySecurity);

        Task<elev_gen_emergency_security_product> GetElevGenEmergencySecurityProductByIdAsync(int elevGenEmergencySecurityProductId);

        /// <summary>
        /// No arguments and no paging: the result is one IList.
        /// </summary>
        Task<IList<elev_gen_emergency_security_product>> GetElevGenEmergencySecurityProductsAsync();

        /// <summary>
        /// Returns an IList of the product rows for one elevGenEmergencySecurityId.
        /// </summary>
        Task<IList<elev_gen_emergency_security_product>> GetElevGenEmergencySecurityProductsByElevGenEmergencySecurityIdAsync(int elevGenEmergencySecurityId);

        Task InsertElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);

        Task UpdateElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);
    }
}
