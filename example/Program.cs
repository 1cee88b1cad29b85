/*
 * Runs three demonstrations in order, all using PostgreSQL through the PG_CONNECTION_STRING
 * environment variable. First it stores two participants in a freshly recreated database named
 * example and reads them back, so their invitation status goes through the schema's PostgreSQL
 * enum type. Then it publishes a Created event that MediatR delivers to PrintCreated. Last, it
 * prints a replication message as JSON. The schema name passed to RegisterParticipantEnums must
 * match the one ExampleContext gives UseParticipantEnums; the tests show that a mismatch fails
 * with an invalid schema name.
 */
using System.Text.Json;
using dalrimex.ApplicationEvent.Participant;
using dalrimex.ApplicationEvent.Participant.Enums;
using dalrimex.ApplicationEvent.Participant.Replication;
using dalrimex.Core.Dtos;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

// 1. Invitation statuses stored as the PostgreSQL enum type participant.participant_invitation_status.
var builder = new NpgsqlDataSourceBuilder(new NpgsqlConnectionStringBuilder(Environment.GetEnvironmentVariable("PG_CONNECTION_STRING")) { Database = "example" }.ConnectionString);
// The enum mappings have to be registered on the builder before Build, because the data source
// built afterwards is the one the context uses.
builder.RegisterParticipantEnums("participant");
using (var db = new ExampleContext(builder.Build()))
{
    // Dropping the database and then creating it gives each run empty tables and a newly created
    // enum type.
    db.Database.EnsureDeleted();
    db.Database.EnsureCreated();
    db.Participants.AddRange(new Participant { Email = "ann@example.org", Status = ParticipantInvitationStatus.Accepted }, new Participant { Email = "bo@example.org", Status = ParticipantInvitationStatus.Invited });
    db.SaveChanges();
    // Clearing the tracker makes the query below build new objects from the rows read back,
    // instead of returning the instances that were just added.
    db.ChangeTracker.Clear();
    foreach (var p in db.Participants.OrderBy(p => p.Id))
        Console.WriteLine($"stored: {p.Email} {p.Status}");
}

// 2. A domain event published through MediatR.
var mediator = new ServiceCollection().AddMediatR(c => c.RegisterServicesFromAssemblyContaining<Participant>()).BuildServiceProvider().GetRequiredService<IMediator>();
// PrintCreated is registered because it sits in the same assembly as Participant, which is the
// assembly the scan is given.
await mediator.Publish(new ParticipantEvent.Created(Guid.NewGuid(), Guid.NewGuid(), null, "ann@example.org", "Ann", "Lee", ParticipantInvitationStatus.Invited));

// 3. A replication message as the JSON that crosses the bus.
var bulk = new ParticipantCustomFieldValuesEvent.BulkCreated { Data = { new() { Id = Guid.NewGuid(), CustomFieldValues = { [Guid.NewGuid()] = new CustomizableValueDto { Value = "red" } } } } };
// The nested initializers add items to collections that the message and its item already create,
// rather than assigning new ones.
Console.WriteLine($"on the bus: {JsonSerializer.Serialize(bulk)}");

public class Participant
{
    public int Id { get; set; }
    public string Email { get; set; } = string.Empty;
    public ParticipantInvitationStatus Status { get; set; }
}

/// <summary>
/// The data source is passed to UseNpgsql, so the enum mappings registered on its builder apply to
/// this context.
/// </summary>
public class ExampleContext(NpgsqlDataSource dataSource) : DbContext
{
    public DbSet<Participant> Participants => Set<Participant>();

    protected override void OnConfiguring(DbContextOptionsBuilder options) => options.UseNpgsql(dataSource);

    protected override void OnModelCreating(ModelBuilder modelBuilder) => modelBuilder.UseParticipantEnums("participant");
}

/// <summary>
/// Prints the notification's ToString output.
/// </summary>
public class PrintCreated : INotificationHandler<ParticipantEvent.Created>
{
    public Task Handle(ParticipantEvent.Created notification, CancellationToken cancellationToken)
    {
        Console.WriteLine($"published: {notification}");
        return Task.CompletedTask;
    }
}
