// Stand-in for the Nop platform's message event extensions: EntityTokensAddedAsync and its event (Nop.Services).
using Nop.Core;
using Nop.Core.Events;

namespace Nop.Services.Messages;

public static partial class EventPublisherExtensions
{
    /// <summary>Publishes that tokens for an entity were added, so consumers may add their own.</summary>
    public static async Task EntityTokensAddedAsync<T, U>(this IEventPublisher eventPublisher, T entity, IList<U> tokens) where T : BaseEntity
    {
        ArgumentNullException.ThrowIfNull(eventPublisher);
        await eventPublisher.PublishAsync(new EntityTokensAddedEvent<T, U>(entity, tokens));
    }
}

/// <summary>The event: an entity and the list of its tokens.</summary>
public partial class EntityTokensAddedEvent<T, U> where T : BaseEntity
{
    public EntityTokensAddedEvent(T entity, IList<U> tokens)
    {
        Entity = entity;
        Tokens = tokens;
    }

    public T Entity { get; }

    public IList<U> Tokens { get; }
}
