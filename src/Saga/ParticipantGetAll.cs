/*
 * Defines bus message shapes for two bulk requests: IdsCommand and IdsResponse return only Guid
 * identifiers, while Command and Response return full Data records. Both commands have no members,
 * so the requests carry no parameters.
 */
using dalrimex.ApplicationEvent.Participant.Contracts;
using dalrimex.ApplicationEvent.Participant.Enums;
using dalrimex.Bus.Contracts;
using dalrimex.Bus.Saga;

namespace dalrimex.ApplicationEvent.Participant.Saga;

public static class ParticipantGetAll
{
    public record IdsCommand;
    public record IdsResponse : EntityResponseGetAllBase<Guid>;

    public record Command;

    public record Response : EntityResponseGetAllBase<Data>;

    /// <summary>
    /// Each item belongs to an event through EventId; ProfileId, Email, the name fields and
    /// ExternalReference are nullable.
    /// </summary>
    public record Data : IIdentifiable<Guid>, IInvitationStatus
    {
        public Guid Id { get; set; }
        public Guid EventId { get; set; }
        public Guid? ProfileId { get; set; }
        public string? Email { get; set; }
        public string? Firstname { get; set; }
        public string? Lastname { get; set; }
        public ParticipantInvitationStatus InvitationStatus { get; set; }
        public string? ExternalReference { get; set; }
    }
}
