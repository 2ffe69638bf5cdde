// Stand-in for the Nop platform's RuleBuilderOptionsExtension: a validation message from a task (Nop.Web.Framework).
using FluentValidation;

namespace Nop.Web.Framework.Validators;

public static partial class RuleBuilderOptionsExtension
{
    /// <summary>Uses the task's result (e.g. a locale resource lookup) as the message, taken when the rule fails.</summary>
    public static IRuleBuilderOptions<T, TProperty> WithMessageAwait<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, Task<string> errorMessage)
    {
        ArgumentNullException.ThrowIfNull(errorMessage);
        return rule.WithMessage(_ => errorMessage.GetAwaiter().GetResult());
    }
}
