/*
 * Data holder for one vote: its identity and subject, tallies, answer options, the caller's voting
 * right and chosen answer, quorum and majority text, and whether it is active.
 */
using System;
using System.Collections.Generic;

namespace EasyConfConnectLibV2.Net.Models.Api
{
    public class VotingInfo
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public int TotalVoted { get; set; }
        public int TotalNotVoted { get; set; }
        public bool UsesCustomAnswers { get; set; }
        public List<Answer> Answers { get; set; }
        public bool HasVotingRight { get; set; }
        public bool HasEnded { get; set; }
        public int MyVotedAnswerID { get; set; }

        public string Quorum { get; set; }
        public string Majority { get; set; }

        /// <summary>
        /// A default instance whose ID is Guid.Empty counts as inactive even when HasEnded is
        /// false.
        /// </summary>
        public bool IsActive => ID != Guid.Empty && !HasEnded;

        public class Answer
        {
            public int ID { get; set; }
            public int AmountVoted { get; set; }
            public string Text { get; set; }
            public string ColorHex { get; set; }
        }
    }
}
