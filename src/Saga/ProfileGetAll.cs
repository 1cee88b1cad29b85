/*
 * Defines the requests and responses for getting all profiles: IdsCommand pairs with IdsResponse,
 * which is typed by Guid, and Command pairs with Response, which is typed by the full Data record.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Bus.Saga;

namespace dalrimex.ApplicationEvent.Participant.Saga
{
    public static class ProfileGetAll
    {
        public record IdsCommand();
        public record IdsResponse : EntityResponseGetAllBase<Guid>;
        
        public record Command();
        public record Response : EntityResponseGetAllBase<Data>;

        public record Data : IIdentifiable<Guid>
        {
            public Guid Id { get; set; }
            public Guid EventId { get; set; }
            public string Name { get; set; } = string.Empty;
        }
    }
}
