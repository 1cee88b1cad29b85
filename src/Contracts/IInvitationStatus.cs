/*
 * Gives a type a read-only invitation status.
 */
using dalrimex.ApplicationEvent.Participant.Enums;

namespace dalrimex.ApplicationEvent.Participant.Contracts;

public interface IInvitationStatus
{
    ParticipantInvitationStatus InvitationStatus { get; }
}
