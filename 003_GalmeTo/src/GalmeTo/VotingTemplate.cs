/*
 * One named set of voting rules: answer count, majority and quorum settings, display options, vote
 * timer, vote weight and how not-voted and abstain answers are treated. All are public members
 * with defaults, and each new instance gets a random TemplateGuid.
 */
using System;
using System.Reflection;
using NameSpaceMeetingPresenter;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingTemplate
    {
        public string TemplateName { get; set; } = "";
        public string AdhocName { get; set; } = "Adhoc";
        public string UnanimousName { get; set; } = "Unanimous";
        public Guid TemplateGuid = Guid.NewGuid();

        public bool IsSecret = false;

        public bool ReportNotVoted = false;
        public int AmountOfAnswers = 3;
        public int OutOfX = 2;
        public bool UsesMajority = false;

        public bool SpecialMessageEqualYesNo = false;
        /// <summary>
        /// The majority settings are a pair of integers, 60 and 100 by default, next to
        /// MajorityType; the quorum settings below repeat this shape with QuorumTeller and
        /// QuorumNoemer.
        /// </summary>
        public int MajorityTeller = 60;
        public int MajorityNoemer = 100;
        public EnumMajorityType MajorityType = EnumMajorityType.Half_1;
        public bool AbstainPartOfTotals = true;
        public bool ChairmanHasdecidingVote = false;
        public bool UsesQuorum = false;
        public bool UsesQuorumOnCasted = false;
        public bool UsesQuorumOnActualPresent = false;
        public bool UsesQuorumOnPresentButton = false;
        public bool QuorumUsesVoteWeight = true;
        public EnumMajorityType QuorumType = EnumMajorityType.Half_1;
        public int QuorumTeller = 60;
        public int QuorumNoemer = 100;
        public bool ShowIntermediateNG = true;
        public bool ShowIntermediateControl = true;
        public bool ShowIntermediateHallDisplay = true;
        public bool NoResultsOnNg = false;

        public bool UseInternationalAnswers = false;
        /// <summary>
        /// No initializer, so a new template carries no answer texts until an instance is assigned.
        /// </summary>
        public InternationalAnswers internationalAnswer;

        /// <summary>
        /// Both percentage settings default to Authorized and are stored separately, so changing
        /// one leaves the other as it was.
        /// </summary>
        public EnumVoting100Percent voting100percent = EnumVoting100Percent.Authorized;
        public EnumVoting100Percent PercentageCalculation = EnumVoting100Percent.Authorized;

        public bool UnassignAllDelegates = false;
        public bool PreventStartVoteHallDisplayTrigger = false;
        public bool PreventStopVoteHallDisplayTrigger = false;

        public bool UnaninousYesAtStart = false;
        public bool UnaninousNoAtStart = false;
        public EnumVotingType votingType = EnumVotingType.Parliamentary;
        public EnumDicentisVotingType DicentisVotingType = EnumDicentisVotingType.YesNo;
        public bool UseVoteTimer = false;

        public bool UseVoteWeight = false;
        public bool IgnoreVoteWeightInGroupResults = false;
        public bool PreventVoteChange = false;

        public bool VoteLedsBlinking = false;
        public bool StopVoteAtTimerEnd = false;
        public bool StopVoteWhenLastPersonvoted = false;
        public bool ExcludeSpecialVoters = false;

        public bool HallDisplayNoIndividualResultCastedOnly = false;

        public bool MajorityUses5OutcomesSlabel = false;


        /// <summary>
        /// Starts at 60 while UseVoteTimer starts false, so a new template has a length set but the
        /// timer off.
        /// </summary>
        public int VoteTimerSeconds = 60;
        public bool IncludeSpecialVotersForQuorum = true;
        public bool MixMajorityQuorumTextResult = true;

        public AnswerChangeType NotVotedBehavior = AnswerChangeType.NotVoted;
        public AnswerChangeType AbstainBehavior = AnswerChangeType.Answer3;

        /// <summary>
        /// The object's text is the template name, which is empty for a new template until it is
        /// named.
        /// </summary>
        public override string ToString()
        {
            return TemplateName;
        }
    }
}
