/*
 * Carries a vote's outcome as a list of per-person results and a list of integer secret totals.
 * Both lists start null and serialize as repeated elements with no wrapper.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
    [System.Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ConfVotingResult
    {
        public ConfVotingResult()
        {
        }
        [XmlElement("confVotingIndividualResult")]
        public List<ConfVotingIndividualResult> confVotingIndividualResult;
        [XmlElement("confVotingSecretTotalResult")]
        public List<int> confVotingSecretTotalResult;
    }
}
