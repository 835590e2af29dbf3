/*
 * Pairs a vote with the voting template it uses, so both travel as one serializable object.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIVoteAndtemplate
    {        
        public APIVote vote;
        public VotingTemplate template;

        /// <summary>
        /// The parameterless constructor lets XmlSerializer create the pair; both fields then stay
        /// null until set.
        /// </summary>
        public APIVoteAndtemplate()
        {
        }

        public APIVoteAndtemplate(APIVote vote, VotingTemplate template)
        {
            this.vote = vote;
            this.template = template;
        }
    }
}
