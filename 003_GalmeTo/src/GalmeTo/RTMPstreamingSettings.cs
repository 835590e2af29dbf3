/*
 * A serializable class with no members declared in its body.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class RTMPstreamingSettings
    {
    }
}
