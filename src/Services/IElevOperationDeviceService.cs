/*
 * Declares CRUD and a paged search for elev_operation_device records.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Services.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevOperationDeviceService
{
    Task DeleteElevOperationDeviceAsync(elev_operation_device elevOperationDevice);

    /// <summary>
    /// Accepts a customerId next to searchText. Leaving both at their defaults passes no filter
    /// values and asks for page 0 sized int.MaxValue.
    /// </summary>
    Task<IPagedList<elev_operation_device>> GetAllElevOperationDevicesAsync(int customerId = 0, string? searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_operation_device> GetElevOperationDeviceByIdAsync(int elevOperationDeviceId);

    Task InsertElevOperationDeviceAsync(elev_operation_device elevOperationDevice);

    Task UpdateElevOperationDeviceAsync(elev_operation_device elevOperationDevice);
}
