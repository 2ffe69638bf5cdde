using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Services.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public partial class ElevOperationDeviceService : IElevOperationDeviceService
{
    #region Fields

    private readonly IRepository<elev_operation_device> _elevOperationDevice;

    #endregion

    #region Ctor

    public ElevOperationDeviceService(IRepository<elev_operation_device> elevOperationDeviceRepository)
    {
        _elevOperationDevice = elevOperationDeviceRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Delete ElevOperationDevice
    /// </summary>
    /// <param name="elevOperationDevice">elevOperationDevice</param>
    public virtual async Task DeleteElevOperationDeviceAsync(elev_operation_device elevOperationDevice)
    {
        await _elevOperationDevice.DeleteAsync(elevOperationDevice);
    }

    /// <summary>
    /// Gets all ElevOperationDevices
    /// </summary>
    /// <param name="customerId">The customer identifier; pass 0 if this filter is not required</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevOperationDevices
    /// </returns>
    public virtual async Task<IPagedList<elev_operation_device>> GetAllElevOperationDevicesAsync(int customerId = 0,
          string? searchText = null, int pageIndex = 0,
        int pageSize = int.MaxValue)
    {
        // No ordering is applied before paging, so the order of results and pages follows whatever
        // the database returns.
        return await _elevOperationDevice.GetAllPagedAsync(query =>
        {
            // Empty or null search text returns every device; otherwise the text is matched
            // against Name or FullDescription.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Name.Contains(searchText)
                || pr.FullDescription.Contains(searchText));

            // With the default page size of int.MaxValue, every matching device is returned on
            // page zero.
            return query;
        }, pageIndex, pageSize);
    }

    /// <summary>
    /// Gets OperationDevice
    /// </summary>
    /// <param name="elevOperationDeviceId">ElevOperationDevice identifier</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the OperationDevice
    /// </returns>
    public virtual async Task<elev_operation_device> GetElevOperationDeviceByIdAsync(int elevOperationDeviceId)
    {
        // Passing a cache key builder that returns default means the device is read from the
        // table, not from the entity cache.
        return await _elevOperationDevice.GetByIdAsync(elevOperationDeviceId, cache => default);
    }


    /// <summary>
    /// Inserts OperationDevice
    /// </summary>
    /// <param name="elevOperationDevice"></param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elevOperationDevice
    /// </returns>
    public virtual async Task InsertElevOperationDeviceAsync(elev_operation_device elevOperationDevice)
    {
        await _elevOperationDevice.InsertAsync(elevOperationDevice);
    }

    /// <summary>
    /// Updates the ElevOperationDevice
    /// </summary>
    /// <param name="elevOperationDevice">elevOperationDevice</param>
    public virtual async Task UpdateElevOperationDeviceAsync(elev_operation_device elevOperationDevice)
    {
        await _elevOperationDevice.UpdateAsync(elevOperationDevice);
    }
    #endregion
}
