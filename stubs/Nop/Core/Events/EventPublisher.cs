// Stand-in for the Nop platform's event publisher; the stand-in platform has no event consumers, so events go nowhere (Nop.Core).
namespace Nop.Core.Events;

public partial class EventPublisher : IEventPublisher
{
    public Task PublishAsync<TEvent>(TEvent @event) => Task.CompletedTask;
}
