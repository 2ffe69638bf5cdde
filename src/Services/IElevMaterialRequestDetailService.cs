/*
 * Declares storage operations for elev_material_request_detail rows: single-row insert, update,
 * delete and fetch by id, a fetch of all rows, a fetch by parent request id, and a delete keyed by
 * an int.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Seo;
using System.ComponentModel.Design;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevMaterialRequestDetailService
{
    Task DeleteElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);

    /// <summary>
    /// Takes an int rather than an entity, so a caller needs only the key and not a loaded row.
    /// </summary>
    Task DeleteElevMaterialRequestDetailsAsync(int elevMaterialRequest);

    Task<elev_material_request_detail> GetElevMaterialRequestDetailByIdAsync(int elevMaterialRequestDetailId);

    Task<IList<elev_material_request_detail>> GetElevMaterialRequestDetailsAsync();

    /// <summary>
    /// Returns a plain IList with no paging parameters.
    /// </summary>
    Task<IList<elev_material_request_detail>> GetElevMaterialRequestDetailsByElevMaterialRequestIdAsync(int elevMaterialRequestId);

    Task InsertElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);

    Task UpdateElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);
}
