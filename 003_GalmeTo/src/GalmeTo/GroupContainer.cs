/*
 * Wraps a list of participant groups; each group is written inline as a repeated GroupContainer
 * element, and the list starts empty.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class GroupContainer
    {
        [XmlElement("GroupContainer")]
        public List<ParticipantGroup> groupContainerEntry = new List<ParticipantGroup>();
    }
}
