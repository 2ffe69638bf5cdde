// Stand-in for the Nop platform's IEventPublisher (Nop.Core).
namespace Nop.Core.Events;

public interface IEventPublisher
{
    Task PublishAsync<TEvent>(TEvent @event);
}
