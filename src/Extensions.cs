using dalrimex.ApplicationEvent.Participant.Enums;
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace dalrimex.ApplicationEvent.Participant;

/// <summary>
/// Static class for extensions.
/// </summary>
public static class Extensions
{
    /// <summary>
    /// Register Participant Enums.
    /// </summary>
    /// <param name="dataSourceBuilder">Data source builder.</param>
    /// <param name="schema">Schema name.</param>
    public static void RegisterParticipantEnums(this NpgsqlDataSourceBuilder dataSourceBuilder, string schema)
    {
        // The driver needs a schema-qualified, snake_cased type name so it matches the enum type
        // created in the database; the model-side registration must use the same schema or reads
        // and writes of this enum fail.
        dataSourceBuilder.MapEnum<ParticipantInvitationStatus>((schema + ".ParticipantInvitationStatus").ToSnakeCase());
    }

    /// <summary>
    /// Use Participant enum.
    /// </summary>
    /// <param name="modelBuilder">model builder.</param>
    /// <param name="schema">schema.</param>
    public static void UseParticipantEnums(this ModelBuilder modelBuilder, string schema)
    {
        // Declares the enum type in the given schema so migrations create it; call with the same
        // schema passed to RegisterParticipantEnums.
        modelBuilder.HasPostgresEnum<ParticipantInvitationStatus>(schema);
    }
}
