// Stand-in for the maker's package dalrimex.Core, which can't be had here: only what this library uses.
using Npgsql.NameTranslation;

namespace dalrimex.Core.Base.DomainEvent
{
    public abstract record DomainEventBase;
}

namespace dalrimex.Core.Dtos
{
    /// <summary>
    /// One custom field's value.
    /// </summary>
    public record CustomizableValueDto
    {
        public string? Value { get; set; }
    }
}

namespace dalrimex.Core.Interfaces.CustomField
{
    using dalrimex.Core.Dtos;

    public interface ICustomizableFieldValues
    {
        IDictionary<Guid, CustomizableValueDto> CustomFieldValues { get; }
    }
}

namespace dalrimex.Core.Extensions.Persistence
{
    public static class StringExtensions
    {
        /// <summary>
        /// Snake-cases each dot-separated part and keeps the dots: "schema.TypeName" gives "schema.type_name".
        /// </summary>
        public static string ToSnakeCase(this string name)
            => string.Join('.', name.Split('.').Select(part => NpgsqlSnakeCaseNameTranslator.ConvertToSnakeCase(part)));
    }
}
