/*
 * Event record announcing a dashboard's creation, identified only by its operation id.
 */
using System;

namespace dalrimex.ApplicationEvent.Participant;

public static class DashboardEvent
{
    public record Created(Guid OperationId);
}
