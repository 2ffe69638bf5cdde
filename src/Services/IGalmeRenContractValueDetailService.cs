/*
 * Declares storage operations and a filtered, paged search for galmeren_contract_value_detail
 * rows. It has the same set of members that IElevMaintenanceContractValueDetailService declares
 * for maintenance details.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Stores;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenContractValueDetailService
    {
        /// <summary>
        /// Adds searchStageId to the filter set of the maintenance counterpart, and its last
        /// nullable bool is overridePaidOrNot rather than showHidden. The ids default to 0, the
        /// dates and text to null, and paging to page 0 sized int.MaxValue.
        /// </summary>
        Task<IPagedList<galmeren_contract_value_detail>> GetAllGalmeRenContractValueDetailAsync(DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int customerId = 0, int storeId = 0, string searchText = null, int searchStageId = 0,int searchCorporationId=0, int pageIndex = 0, int pageSize = int.MaxValue, bool? overridePaidOrNot = null);

        Task DeleteGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail);

        /// <summary>
        /// Int-keyed delete alongside the entity delete above.
        /// </summary>
        Task DeleteGalmeRenContractValueDetailsAsync(int galmeRenContractValue);

        Task<galmeren_contract_value_detail> GetGalmeRenContractValueDetailByIdAsync(int galmeRenContractValueDetailId);

        Task<IList<galmeren_contract_value_detail>> GetGalmeRenContractValueDetailsAsync();

        Task<IList<galmeren_contract_value_detail>> GetGalmeRenContractValueDetailsByGalmeRenContractValueIdAsync(int galmeRenContractValueId);

        Task InsertGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail);

        Task UpdateGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail);
    }
}
