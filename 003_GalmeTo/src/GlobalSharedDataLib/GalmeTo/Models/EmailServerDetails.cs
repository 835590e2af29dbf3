/*
 * Serializable email server entry whose ToString yields Name, or an empty string when Name is
 * null.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GlobalSharedDataLib.GalmeTo.Models
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class EmailServerDetails : EmailServerDetailsBase
    {
        public EmailServerDetails() { }

        public override string ToString()
        {
            return Name ?? "";
        }
    }
}
