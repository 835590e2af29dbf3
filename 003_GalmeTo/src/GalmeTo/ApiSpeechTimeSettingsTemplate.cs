/*
 * Names a speech-time template with its own random guid and holds one group-times and one
 * delegate-times container, both created non-null along with the template.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ApiSpeechTimeSettingsTemplate
    {
        public string TemplateName { get; set; } = "";
        public Guid guid { get; set; } = Guid.NewGuid();
        public APIGrouptimesGrouped groupTimes2 = new APIGrouptimesGrouped();
        public APIDelegatetimesGrouped delegateTimes2 = new APIDelegatetimesGrouped();
    }
}
