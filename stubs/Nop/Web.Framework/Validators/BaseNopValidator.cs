// Stand-in for the Nop platform's BaseNopValidator<TModel>, the base of model validators (Nop.Web.Framework).
using System.Linq.Expressions;
using System.Reflection;
using FluentValidation;
using Nop.Core;
using Nop.Data.Mapping;

namespace Nop.Web.Framework.Validators;

public abstract partial class BaseNopValidator<TModel> : AbstractValidator<TModel>
{
    /// <summary>
    /// Adds a maximum-length rule for each string property of the model that matches (by name) a
    /// string column of the entity's table with a size, skipping filterStringPropertyNames.
    /// </summary>
    public virtual void SetDatabaseValidationRules<TEntity>(IMappingEntityAccessor mappingEntityAccessor, params string[] filterStringPropertyNames)
        where TEntity : BaseEntity
    {
        if (mappingEntityAccessor == null)
            return;

        NopEntityDescriptor descriptor;
        try
        {
            descriptor = mappingEntityAccessor.GetEntityDescriptor(typeof(TEntity));
        }
        catch (Exception exception) when (exception is InvalidOperationException or ArgumentException or KeyNotFoundException)
        {
            return;
        }

        if (descriptor?.Fields == null)
            return;

        var skipped = new HashSet<string>(filterStringPropertyNames ?? Array.Empty<string>(), StringComparer.InvariantCultureIgnoreCase);
        var modelProperties = typeof(TModel).GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.PropertyType == typeof(string) && p.CanRead && p.GetIndexParameters().Length == 0)
            .ToDictionary(p => p.Name, StringComparer.InvariantCultureIgnoreCase);

        foreach (var field in descriptor.Fields)
        {
            if (field.Type != typeof(string) || field.Size is not > 0 || skipped.Contains(field.Name))
                continue;
            if (!modelProperties.TryGetValue(field.Name, out var property))
                continue;

            var model = Expression.Parameter(typeof(TModel), "model");
            var selector = Expression.Lambda<Func<TModel, string>>(Expression.Property(model, property), model);
            RuleFor(selector).MaximumLength(field.Size.Value);
        }
    }
}
