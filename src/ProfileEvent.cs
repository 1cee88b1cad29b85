/*
 * Nests profile event records that are published as MediatR notifications; Created and Updated
 * carry the id, operation and name, while Deleted carries only the id.
 */
using dalrimex.Infrastructure.DomainEvent;
using MediatR;
using System;

namespace dalrimex.ApplicationEvent.Participant;

public static class ProfileEvent
{
    public record Created(Guid Id, Guid OperationId, string Name) : DomainEvent, INotification { }
    public record Updated(Guid Id, Guid OperationId, string Name) : DomainEvent, INotification { }
    public record Deleted(Guid Id) : DomainEvent, INotification { }
}
