/*
 * Event records for pinning, unpinning and ordering a role on an operation's dashboard.
 */
using System;

namespace dalrimex.ApplicationEvent.Participant;

public static class DashboardRoleEvent
{
    public record Pinned(Guid OperationId, Guid RoleId);

    public record Unpinned(Guid OperationId, Guid RoleId);

    public record Ordered(Guid OperationId, Guid RoleId, int Order);
}
