/*
 * Invitation states, which the tests store as snake_case PostgreSQL labels.
 */
namespace dalrimex.ApplicationEvent.Participant.Enums;

public enum ParticipantInvitationStatus
{
    NotInvited,
    Invited,
    Accepted,
    Declined,
}
