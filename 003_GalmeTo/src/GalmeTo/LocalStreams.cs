/*
 * Settings for one numbered, named stream. StreamNumber, Enable, ForceLocalStreamPlay and Name are
 * serialized. RestartFFmpeg and LastStamp are runtime-only, so they reset to false and the current
 * time whenever an instance is built or loaded.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class LocalStreams
    {
        public LocalStreams()
        {

        }

        public LocalStreams(int number, string name)
        {
            StreamNumber = number;
            Name = name;
        }


        public int StreamNumber { get; set; } = 1;
        public bool Enable { get; set; } = false;
        public bool ForceLocalStreamPlay { get; set; } = false;
        public string Name { get; set; } = "";

        [XmlIgnore]
        public bool RestartFFmpeg = false;

        [XmlIgnore]
        public DateTime LastStamp = DateTime.Now;
    }
}
