// Stand-in for the maker's package dalrimex.Infrastructure, which can't be had here: only what this library uses.
namespace dalrimex.Infrastructure.DomainEvent;

public abstract record DomainEvent;
