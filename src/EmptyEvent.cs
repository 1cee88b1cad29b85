using dalrimex.Core.Base.DomainEvent;

namespace dalrimex.ApplicationEvent.Participant;

/// <summary>
/// Empty event.
/// </summary>
public record EmptyEvent : DomainEventBase;
