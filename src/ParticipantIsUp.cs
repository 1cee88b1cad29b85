/*
 * Declares a command record that adds no members to IsUpCommand.
 */
using dalrimex.Bus.Saga.Contracts;

namespace dalrimex.ApplicationEvent.Participant;

public record ParticipantIsUp : IsUpCommand;
