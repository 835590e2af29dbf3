/*
 * An Activity serialized under the root SeatActivity, carrying one Seat element that starts as a
 * new SeatContainer.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot(ElementName = "SeatActivity", IsNullable = false)]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SeatActivity : Activity
    {
        [XmlElement("Seat")]
        public SeatContainer Seat { get; set; } = new SeatContainer();
    }
}
