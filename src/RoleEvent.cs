/*
 * Event records for a role's creation, update and deletion; the created and updated records carry
 * identical fields.
 */
using System;

namespace dalrimex.ApplicationEvent.Participant;

public static class RoleEvent
{
    public record Created(Guid Id, Guid OperationId, string Name, string Color, string Icon);

    public record Updated(Guid Id, Guid OperationId, string Name, string Color, string Icon);

    public record Deleted(Guid Id, Guid OperationId);
}
