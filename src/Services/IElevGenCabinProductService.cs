/*
 * Declares asynchronous operations for elev_gen_cabin_product rows, covering single-row create,
 * read, update and delete plus plural members that use an int cabin key.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevGenCabinProductService
    {
        Task DeleteElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);

        /// <summary>
        /// Takes an int named elevGenCabin rather than an entity, so a caller needs only the cabin
        /// key.
        /// </summary>
        Task DeleteElevGenCabinProductsAsync(int elevGenCabin);

        Task<elev_gen_cabin_product> GetElevGenCabinProductByIdAsync(int elevGenCabinProductId);

        Task<IList<elev_gen_cabin_product>> GetElevGenCabinProductsAsync();

        Task<IList<elev_gen_cabin_product>> GetElevGenCabinProductsByElevGenCabinIdAsync(int elevGenCabinId);

        Task InsertElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);

        Task UpdateElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);
    }
}
