/*
 * Declares record types pairing a Guid Id with role Guids, for adding or removing roles one at a
 * time or in batches.
 */
namespace dalrimex.ApplicationEvent.Participant.Commands;

using System;
using System.Collections.Generic;

public static class ParticipantCommand
{
    public sealed record AddRoles(Guid Id, IEnumerable<Guid> RoleIds);
    public sealed record RemoveRoles(Guid Id, IEnumerable<Guid> RoleIds);
    /// <summary>
    /// Each batch entry is a single-item record, so every item carries its own Id and role set.
    /// </summary>
    public sealed record BulkAddRoles(IEnumerable<AddRoles> Participants);
    public sealed record BulkRemoveRoles(IEnumerable<RemoveRoles> Participants);
}
