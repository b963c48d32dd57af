namespace Dordenor.Common.Contracts.DomainEvents
{
    /// <summary>
    /// An event raised through <see cref="IDomainEventBus"/>.
    /// </summary>
    public interface IDomainEvent
    {
    }
}
