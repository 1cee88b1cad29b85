using dalrimex.Bus.Contracts;
using dalrimex.Core.Base.DomainEvent;
using dalrimex.Core.Dtos;
using dalrimex.Core.Interfaces.CustomField;

namespace dalrimex.ApplicationEvent.Participant.Replication;

#nullable enable annotations
#pragma warning disable SA1649 // File name should match first type name

/// <summary>
/// Event message that helps keep data in sync for replication purposes.<br/>
/// <br/>
/// DATA CHANGES FROM EAF ARE PUBLISHED AS MESSAGES IN THE MESSAGE BROKER<br/>
/// THESE MESSAGES ARE CONSUMED BY SERVICES (E.G. DATA REPLICATION SERVICE) AND CONVERTED TO COMMANDS
/// </summary>
public static class ParticipantCustomFieldValuesEvent
{
    /// <summary>
    /// Event message indicating that custom field values have been created.
    /// </summary>
    public record Created : DomainEventBase, IIdentifiable<Guid>, ICustomizableFieldValues {
        /// <summary>
        /// Gets or initializes the unique identifier for the Participant whose values have been created.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Get & Sets the dictionary of custom field values.
        /// </summary>
        public IDictionary<Guid, CustomizableValueDto> CustomFieldValues { get; set; } = new Dictionary<Guid, CustomizableValueDto>();
    };

    /// <summary>
    /// Event message indicating that custom field values have been updated.
    /// </summary>
    public record Updated : DomainEventBase, IIdentifiable<Guid>, ICustomizableFieldValues {
        /// <summary>
        /// Gets or initializes the unique identifier for the Participant whose values have been updated.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Get & Sets the dictionary of custom field values.
        /// </summary>
        public IDictionary<Guid, CustomizableValueDto> CustomFieldValues { get; set; } = new Dictionary<Guid, CustomizableValueDto>();
    };

    /// <summary>
    /// Event message indicating that custom field values have been deleted.
    /// </summary>
    public record Deleted : DomainEventBase, IIdentifiable<Guid> {
        /// <summary>
        /// Gets or initializes the unique identifier for the Participant whose values have been deleted.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Get & Sets the collection of custom field ids whose custom values have been removed.
        /// </summary>
        public ICollection<Guid> CustomFieldIds { get; set; } = new List<Guid>();
    };

    /// <summary>
    /// Event message indicating that many participants are bulk created.
    /// </summary>
    public record BulkCreated : DomainEventBase, IDataMessage<Created> {
        /// <summary>
        /// Gets or initializes the IList of Created event message.
        /// </summary>
        public IList<Created> Data { get; set; } = new List<Created>();
    };

    /// <summary>
    /// Event message indicating that many participants are bulk updated.
    /// </summary>
    public record BulkUpdated : DomainEventBase, IDataMessage<Updated> {
        /// <summary>
        /// Gets or initializes the IList of Updated event message.
        /// </summary>
        public IList<Updated> Data { get; set; } = new List<Updated>();
    };

    /// <summary>
    /// Event message indicating that many participants are bulk deleted.
    /// </summary>
    public record BulkDeleted : DomainEventBase, IDataMessage<Deleted> {
        /// <summary>
        /// Gets or initializes the IList of Deleted event message.
        /// </summary>
        public IList<Deleted> Data { get; set; } = new List<Deleted>();
    };
}
#pragma warning restore SA1649 // File name should match first type name
