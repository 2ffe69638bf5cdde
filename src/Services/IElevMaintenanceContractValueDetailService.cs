/*
 * Declares the storage contract for elev_maintenance_contract_value_detail rows: a filtered, paged
 * search; fetches by id, by parent value id or all rows; insert and update; and delete by entity
 * or by int key.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Stores;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevMaintenanceContractValueDetailService
{
    /// <summary>
    /// Every filter defaults to null or 0, pageIndex to 0 and pageSize to int.MaxValue, so a call
    /// with no arguments asks for the first page sized to hold any row count. showHidden is a
    /// nullable bool, so it can be true, false or left unset.
    /// </summary>
    Task<IPagedList<elev_maintenance_contract_value_detail>> GetAllElevMaintenanceContractValueDetailAsync(DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int customerId = 0, int storeId = 0, string searchText = null, int searchCorporationId = 0, int pageIndex = 0, int pageSize = int.MaxValue, bool? showHidden = null);

    Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);

    /// <summary>
    /// Takes only an int key, not an entity, unlike the single-row delete above it.
    /// </summary>
    Task DeleteElevMaintenanceContractValueDetailsAsync(int elevMaintenanceContractValue);

    Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId);

    Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsAsync();

    Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(int elevMaintenanceContractValueId);

    Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);

    Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);
}
