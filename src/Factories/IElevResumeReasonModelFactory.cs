using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

/// <summary>
/// Represents the elev_resume_reason model factory
/// </summary>
public interface IElevResumeReasonModelFactory
{
    /// <summary>
    /// Prepare elev_resume_reason search model
    /// </summary>
    /// <param name="searchModel">Elev resume reason search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev_resume_reason search model
    /// </returns>
    Task<ElevResumeReasonSearchModel> PrepareElevResumeReasonSearchModelAsync(ElevResumeReasonSearchModel searchModel);

    /// <summary>
    /// Prepare paged elev_resume_reason list model
    /// </summary>
    /// <param name="searchModel">Elev resume reason search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev_resume_reason list model
    /// </returns>
    Task<ElevResumeReasonListModel> PrepareElevResumeReasonListModelAsync(ElevResumeReasonSearchModel searchModel);

    /// <summary>
    /// Prepare elev_resume_reason model
    /// </summary>
    /// <param name="model">Elev resume reason model</param>
    /// <param name="elevResumeReason">Elev resume reason</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev_resume_reason model
    /// </returns>
    Task<ElevResumeReasonModel> PrepareElevResumeReasonModelAsync(ElevResumeReasonModel model, elev_resume_reason elevResumeReason, bool excludeProperties = false);
}
