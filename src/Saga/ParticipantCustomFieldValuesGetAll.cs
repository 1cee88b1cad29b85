/*
 * Defines the message shapes for a bus request that returns custom field values in bulk: a
 * memberless command, a response listing Data items, and items that pair an entity Id with values
 * keyed by Guid.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Bus.Saga;
using dalrimex.Core.Dtos;
using dalrimex.Core.Interfaces.CustomField;

namespace dalrimex.ApplicationEvent.Participant.Saga;

public static class ParticipantCustomFieldValuesGetAll
{
    public record Command;

    public record Response : EntityResponseGetAllBase<Data>;

    public record Data : IIdentifiable<Guid>, ICustomizableFieldValues
    {
        public Guid Id { get; set; }
        public IDictionary<Guid, CustomizableValueDto> CustomFieldValues { get; set; }

        public Data()
        {
            // Starts with an empty dictionary so that a new item's map is empty, not null, until
            // values are set.
            CustomFieldValues = new Dictionary<Guid, CustomizableValueDto>();
        }
    }
}
