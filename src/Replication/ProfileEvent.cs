/*
 * Defines the messages for replicating a profile. Created, Updated and Deleted each describe one
 * profile keyed by a Guid Id, and the bulk records each carry a list of the matching single event
 * through IDataMessage.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Core.Base.DomainEvent;

namespace dalrimex.ApplicationEvent.Participant.Replication
{
    public static class ProfileEvent
    {
        public record Created : DomainEventBase, IIdentifiable<Guid>
        {
            public Guid Id { get; set; }
            public Guid EventId { get; set; }
            public string Name { get; set; } = string.Empty;
        }

        public record Updated : DomainEventBase, IIdentifiable<Guid>
        {
            public Guid Id { get; set; }
            public Guid EventId { get; set; }
            public string Name { get; set; } = string.Empty;
        }

        /// <summary>
        /// Deleted carries only the Id, while Created and Updated also carry EventId and Name.
        /// </summary>
        public record Deleted : DomainEventBase, IIdentifiable<Guid>
        {
            public Guid Id { get; set; }
        }

        /// <summary>
        /// Data starts as an empty list, so a bulk event built without items still holds a list
        /// rather than null.
        /// </summary>
        public record BulkCreated : DomainEventBase, IDataMessage<Created>
        {
            public IList<Created> Data { get; set; } = new List<Created>();
        }

        public record BulkUpdated : DomainEventBase, IDataMessage<Updated>
        {
            public IList<Updated> Data { get; set; } = new List<Updated>();
        }

        public record BulkDeleted : DomainEventBase, IDataMessage<Deleted>
        {
            public IList<Deleted> Data { get; set; } = new List<Deleted>();
        }
    }
}
