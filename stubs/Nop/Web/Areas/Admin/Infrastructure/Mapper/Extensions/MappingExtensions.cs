// Stand-in for the Nop platform's admin MappingExtensions: entity-to-model and model-to-entity mapping with the static AutoMapper mapper (Nop.Web).
using Nop.Core;
using Nop.Core.Infrastructure.Mapper;
using Nop.Web.Framework.Models;

namespace Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

/// <summary>Maps with <see cref="AutoMapperConfiguration.Mapper"/>, from the source's runtime type.</summary>
public static partial class MappingExtensions
{
    private static AutoMapper.IMapper Mapper => AutoMapperConfiguration.Mapper
        ?? throw new InvalidOperationException("AutoMapperConfiguration.Init has not been called.");

    public static TModel ToModel<TModel>(this BaseEntity entity) where TModel : BaseNopEntityModel
    {
        ArgumentNullException.ThrowIfNull(entity);
        return Mapper.Map<TModel>(entity);
    }

    public static TEntity ToEntity<TEntity>(this BaseNopEntityModel model) where TEntity : BaseEntity
    {
        ArgumentNullException.ThrowIfNull(model);
        return Mapper.Map<TEntity>(model);
    }

    public static TEntity ToEntity<TEntity, TModel>(this TModel model, TEntity entity)
        where TEntity : BaseEntity
        where TModel : BaseNopEntityModel
    {
        ArgumentNullException.ThrowIfNull(model);
        ArgumentNullException.ThrowIfNull(entity);
        return Mapper.Map(model, entity);
    }

    /// <summary>
    /// As <see cref="ToEntity{TEntity, TModel}(TModel, TEntity)"/>, for calls that name only the
    /// entity type (the plug-in's ElevStageResumeController writes <c>model.ToEntity&lt;elev_stage_resume&gt;(entity)</c>).
    /// </summary>
    public static TEntity ToEntity<TEntity>(this BaseNopEntityModel model, TEntity entity) where TEntity : BaseEntity
    {
        ArgumentNullException.ThrowIfNull(model);
        ArgumentNullException.ThrowIfNull(entity);
        return (TEntity)Mapper.Map(model, entity, model.GetType(), entity.GetType());
    }
}
