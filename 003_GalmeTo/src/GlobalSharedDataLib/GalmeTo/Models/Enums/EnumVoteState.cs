/*
 * Lifecycle of a vote, from in progress at 0 to cleared at 3.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum EnumVoteState
{
	VotingInPrgress,
	VotingStopped,
	VotingSelected,
	VotingCleared
}
