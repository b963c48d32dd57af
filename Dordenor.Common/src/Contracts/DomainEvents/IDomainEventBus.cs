namespace Dordenor.Common.Contracts.DomainEvents
{
    /// <summary>
    /// Bus that manages domain events.
    /// </summary>
    public interface IDomainEventBus
    {
        /// <summary>
        /// Passes the event on to its handlers.
        /// </summary>
        void Raise(IDomainEvent ev);
    }

    /// <summary>
    /// Something that handles <typeparamref name="T"/>.
    /// </summary>
    public interface IDomainEventHandler<T>
        where T : IDomainEvent
    {
        void Handle(T ev);
    }

    /// <summary>
    /// Something that serves as a criteria to run some handler on given domain event.
    /// </summary>
    public interface IDomainEventPlugin<T>
        where T : IDomainEvent
    {
        /// <summary>
        /// Returning false keeps the given handler type from running for this event.
        /// </summary>
        bool ShouldRun(System.Type handlerType, T ev);
    }
}
