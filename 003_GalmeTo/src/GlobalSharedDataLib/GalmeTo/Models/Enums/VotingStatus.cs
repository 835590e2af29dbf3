/*
 * Voting display transitions plus a results-update step.
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

public enum VotingStatus
{
    ToVotingSpectateTemplate,
    UpdateVotingResults,
    ToVotingEndTemplate,
    ToVotingStartTemplate
}
