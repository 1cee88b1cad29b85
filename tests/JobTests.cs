/*
 * Tests the library against PostgreSQL, MediatR and System.Text.Json. PostgresTests gives each
 * test its own database, with the enums registered under the participant schema on the data source
 * and a model schema chosen by the test. The tests then check both the stored column type and the
 * failure when the two schemas differ. MediatRTests publishes one event to two handlers that
 * record into a shared list. BusTests sends each message through Cross, which serializes it,
 * deserializes it and serializes it again, and requires the two JSON texts to be identical.
 */
using System.Text.Json;
using dalrimex.ApplicationEvent.Participant;
using dalrimex.ApplicationEvent.Participant.Commands;
using dalrimex.ApplicationEvent.Participant.Enums;
using dalrimex.ApplicationEvent.Participant.Replication;
using dalrimex.ApplicationEvent.Participant.Saga;
using dalrimex.Core.Dtos;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Xunit;

namespace dalrimex.ApplicationEvent.Participant.Tests;

public class Invitee
{
    public int Id { get; set; }
    public ParticipantInvitationStatus Status { get; set; }
}

/// <summary>
/// Taking the model schema as a parameter lets a test set it apart from the data source's fixed
/// participant schema.
/// </summary>
public class InviteeContext(NpgsqlDataSource dataSource, string schema) : DbContext
{
    public DbSet<Invitee> Invitees => Set<Invitee>();

    protected override void OnConfiguring(DbContextOptionsBuilder options) => options.UseNpgsql(dataSource);

    protected override void OnModelCreating(ModelBuilder modelBuilder) => modelBuilder.UseParticipantEnums(schema);
}

public class PostgresTests
{
    /// <summary>
    /// Always registers the enums under participant, names a database for each test so tests share
    /// no tables, and throws when PG_CONNECTION_STRING is missing.
    /// </summary>
    private static InviteeContext Context(string database, string modelSchema)
    {
        var connection = Environment.GetEnvironmentVariable("PG_CONNECTION_STRING")
            ?? throw new InvalidOperationException("PG_CONNECTION_STRING is not set: run the tests through with-postgres.sh");
        var builder = new NpgsqlDataSourceBuilder(new NpgsqlConnectionStringBuilder(connection) { Database = database }.ConnectionString);
        builder.RegisterParticipantEnums("participant");
        var context = new InviteeContext(builder.Build(), modelSchema);
        // The database is dropped but not created, so each test decides where creation happens;
        // the mismatch test needs it inside Assert.Throws.
        context.Database.EnsureDeleted();
        return context;
    }

    [Fact]
    public void StatusIsStoredAsTheSchemasEnumType()
    {
        using var context = Context("job1", "participant");
        context.Database.EnsureCreated();
        context.Invitees.AddRange(new Invitee { Status = ParticipantInvitationStatus.Accepted }, new Invitee { Status = ParticipantInvitationStatus.NotInvited });
        context.SaveChanges();
        context.ChangeTracker.Clear();

        Assert.Equal(new[] { ParticipantInvitationStatus.Accepted, ParticipantInvitationStatus.NotInvited }, context.Invitees.OrderBy(i => i.Id).Select(i => i.Status).ToArray());
        // Casting to text shows the stored labels: Accepted is stored as accepted and NotInvited
        // as not_invited. The alias Value is the column name that EF Core's scalar SqlQueryRaw
        // reads.
        Assert.Equal(new[] { "accepted", "not_invited" }, context.Database.SqlQueryRaw<string>("SELECT \"Status\"::text AS \"Value\" FROM \"Invitees\" ORDER BY \"Id\"").ToArray());
        // Filtering on the column name alone works because the fresh database has a single Status
        // column; Single throws if it finds more than one.
        Assert.Equal("participant.participant_invitation_status", context.Database.SqlQueryRaw<string>("SELECT udt_schema || '.' || udt_name AS \"Value\" FROM information_schema.columns WHERE column_name = 'Status'").Single());
    }

    [Fact]
    public void ModelOnAnotherSchemaThanTheDataSourceFails()
    {
        // The model schema other differs from the participant schema registered on the data
        // source.
        using var context = Context("job1_other", "other");
        // Creation, insert and save all run inside the lambda, so the test passes whichever of
        // them raises the PostgresException.
        var e = Assert.Throws<PostgresException>(() =>
        {
            context.Database.EnsureCreated();
            context.Invitees.Add(new Invitee { Status = ParticipantInvitationStatus.Accepted });
            context.SaveChanges();
        });
        Assert.Equal(PostgresErrorCodes.InvalidSchemaName, e.SqlState);
    }
}

public class MediatRTests
{
    /// <summary>
    /// Both handlers write to this list and it is never cleared, so entries build up over every
    /// publish in the process.
    /// </summary>
    public static readonly List<string> Received = new();

    public class FirstHandler : INotificationHandler<ParticipantEvent.Created>
    {
        public Task Handle(ParticipantEvent.Created notification, CancellationToken cancellationToken)
        {
            Received.Add("first " + notification.Email);
            return Task.CompletedTask;
        }
    }

    public class SecondHandler : INotificationHandler<ParticipantEvent.Created>
    {
        public Task Handle(ParticipantEvent.Created notification, CancellationToken cancellationToken)
        {
            Received.Add("second " + notification.Email);
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task PublishReachesEveryHandler()
    {
        // The scan of the test assembly registers FirstHandler and SecondHandler.
        var services = new ServiceCollection().AddMediatR(c => c.RegisterServicesFromAssembly(typeof(MediatRTests).Assembly)).BuildServiceProvider();
        await services.GetRequiredService<IMediator>().Publish(new ParticipantEvent.Created(Guid.NewGuid(), Guid.NewGuid(), null, "a@b.c", "Ann", "Lee", ParticipantInvitationStatus.Invited));
        // Order sorts the entries, so the assertion does not depend on the order in which MediatR
        // calls the handlers; first sorts before second.
        Assert.Equal(new[] { "first a@b.c", "second a@b.c" }, Received.Order());
    }
}

public class BusTests
{
    /// <summary>
    /// Sends the message through System.Text.Json and checks that it serializes the same on arrival.
    /// </summary>
    private static T Cross<T>(T message)
    {
        // Comparing JSON text instead of the objects means the lists and dictionaries inside the
        // messages need no value equality.
        var json = JsonSerializer.Serialize(message);
        var arrived = JsonSerializer.Deserialize<T>(json)!;
        // A property that deserialization drops serializes differently on the second pass and
        // fails this assertion.
        Assert.Equal(json, JsonSerializer.Serialize(arrived));
        return arrived;
    }

    [Fact]
    public void ReplicationMessagesArriveWhole()
    {
        var field = Guid.NewGuid();
        var values = Cross(new ParticipantCustomFieldValuesEvent.BulkCreated
        {
            Data =
            {
                new() { Id = Guid.NewGuid(), CustomFieldValues = { [field] = new CustomizableValueDto { Value = "red" } } },
                new() { Id = Guid.NewGuid() },
            },
        });
        Assert.Equal("red", values.Data[0].CustomFieldValues[field].Value);
        // The second item set no values, so this checks that its dictionary arrives empty rather
        // than null.
        Assert.Empty(values.Data[1].CustomFieldValues);

        var profileId = Guid.NewGuid();
        var profiles = Cross(new Replication.ProfileEvent.BulkDeleted { Data = { new() { Id = profileId } } });
        Assert.Equal(profileId, Assert.Single(profiles.Data).Id);
    }

    [Fact]
    public void GetAllResponsesCarryTheirRows()
    {
        var rows = Cross(new ParticipantGetAll.Response
        {
            Data =
            {
                new() { Id = Guid.NewGuid(), ProfileId = Guid.NewGuid(), Email = "a@b.c", InvitationStatus = ParticipantInvitationStatus.Declined },
                new() { Id = Guid.NewGuid(), Firstname = "Bo" },
            },
        });
        Assert.Equal(ParticipantInvitationStatus.Declined, rows.Data[0].InvitationStatus);
        // Fields that were not set have to arrive as null, including the nullable ProfileId.
        Assert.Null(rows.Data[1].Email);
        Assert.Null(rows.Data[1].ProfileId);

        var id = Guid.NewGuid();
        // IdsResponse carries bare Guids rather than rows.
        Assert.Equal(id, Assert.Single(Cross(new ProfileGetAll.IdsResponse { Data = { id } }).Data));
    }

    [Fact]
    public void CommandsAndEventsArriveWhole()
    {
        var role = Guid.NewGuid();
        var command = Cross(new ParticipantCommand.BulkAddRoles(new[]
        {
            new ParticipantCommand.AddRoles(Guid.NewGuid(), new[] { role }),
            new ParticipantCommand.AddRoles(Guid.NewGuid(), new[] { role, Guid.NewGuid() }),
        }));
        // The last AddRoles held two role ids, so a count of 2 shows that both survived the round
        // trip.
        Assert.Equal(2, command.Participants.Last().RoleIds.Count());

        var ordered = new DashboardRoleEvent.Ordered(Guid.NewGuid(), role, 3);
        // Unlike the messages that hold collections, this one is compared directly, so the
        // assertion relies on Ordered comparing by value.
        Assert.Equal(ordered, Cross(ordered));
    }
}
