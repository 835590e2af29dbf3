/*
 * One named language with its own random guid and a table of LanguageEntry2 rows, each row written
 * as a LanguageTable element with no wrapper.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class LanguageListEntry
    {

        [XmlElement("LanguageTable")]
        public List<LanguageEntry2> LanguageTable = new List<LanguageEntry2>();
        public string languageName = "";
        public Guid LanguageGuid = Guid.NewGuid();

    }

}
