/*
 * Nests participant event records that derive from DomainEvent and implement MediatR
 * INotification, so each can be published to notification handlers; Created and Updated carry the
 * same full snapshot.
 */
using dalrimex.Infrastructure.DomainEvent;
using MediatR;
using System;
using dalrimex.ApplicationEvent.Participant.Enums;
namespace dalrimex.ApplicationEvent.Participant;

public static class ParticipantEvent
{
    public record Created(Guid Id, Guid OperationId, Guid? ProfileId, string Email, string Firstname, string Lastname, ParticipantInvitationStatus InvitationStatus) : DomainEvent, INotification { }
    public record Updated(Guid Id, Guid OperationId, Guid? ProfileId, string Email, string Firstname, string Lastname, ParticipantInvitationStatus InvitationStatus) : DomainEvent, INotification { }
    
    /// <summary>
    /// Carries only the participant id and its nullable profile link, without the contact fields.
    /// </summary>
    public record ProfileUpdated(Guid Id, Guid? ProfileId) : DomainEvent, INotification { }
}
