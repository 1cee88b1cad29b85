// Stand-in for the maker's package dalrimex.Bus, which can't be had here: only what this library uses.
namespace dalrimex.Bus.Contracts
{
    public interface IIdentifiable<T>
    {
        T Id { get; }
    }

    public interface IDataMessage<T>
    {
        IList<T> Data { get; }
    }
}

namespace dalrimex.Bus.Saga
{
    /// <summary>
    /// A get-all response: the rows it carries.
    /// </summary>
    public abstract record EntityResponseGetAllBase<T>
    {
        public IList<T> Data { get; set; } = new List<T>();
    }
}

namespace dalrimex.Bus.Saga.Contracts
{
    public abstract record IsUpCommand;
}
