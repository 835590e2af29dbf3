/*
 * Plain data classes that XmlSerializer turns into and out of XML. A camera room holds seat
 * assignments, each seat holds camera setup areas, and each area holds single camera setups with
 * input and camera numbers. Two further classes carry a delegate's seat assignment and one
 * participant's voting result. CommandBase holds lists of CameraRoomSetup2 and
 * ConfDelegateSeatAssignment, so these shapes become part of its XML body.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using static GalmeTo.GalmeToXMLbasedClasses;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class CameraRoomSetup2
    {
        public string Name { get; set; } = "";
        public Guid ID { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Each assignment is written as a repeated SWSMVSeatAssignmentList element directly under
        /// the room, with no wrapping element; renaming the field leaves the XML unchanged, but
        /// changing this string changes it.
        /// </summary>
        [XmlElement("SWSMVSeatAssignmentList")]
        public List<SWSMVSeatAssignment2> SeatAssignmentList = new List<SWSMVSeatAssignment2>();

        /// <summary>
        /// XmlSerializer runs this constructor before it applies the XML values. A room whose XML
        /// lacks Name therefore ends up as "Room 1", and one lacking an ID gets a fresh random Guid
        /// rather than an empty one.
        /// </summary>
        public CameraRoomSetup2()
        {
            ID = Guid.NewGuid();
            SeatAssignmentList= new List<SWSMVSeatAssignment2>();
            Name = "Room 1";
        }
    }


    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SWSMVSeatAssignment2
    {

       
        [XmlAttribute]
        public string SeatName { get; set; } = "";


        [XmlAttribute]
        public Guid guid { get; set; } = Guid.NewGuid();

        
        [XmlElement("seatCameraSetupArea")]
        public List<SeatCameraSetupArea2> seatCameraSetupArea = new List<SeatCameraSetupArea2>();
    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SeatCameraSetupArea2
    {


        [XmlElement("seatCameraSetup")]
        public List<SeatCameraSetup2> seatCameraSetup = new List<SeatCameraSetup2>();

        /// <summary>
        /// Written as a child element because it has no attribute marker; when the element is
        /// absent from the XML, the random Guid made for the instance stays.
        /// </summary>
        public Guid cameraAreaId = Guid.NewGuid();

    }



    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SeatCameraSetup2
    {

        [XmlAttribute]
        public bool Assigned;


        /// <summary>
        /// Both numbers default to 1, which is also what a deserialized setup keeps when the
        /// attribute is missing.
        /// </summary>
        [XmlAttribute]
        public int CamInputNumber = 1;

       
        [XmlAttribute]
        public int CamCameraNumber = 1;

    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ConfDelegateSeatAssignment
    {
        public Guid SeatId { get; set; } = Guid.Empty;
        public string DeviceId { get; set; } = "";
        public string SeatName { get; set; } = "";

        public Guid ParticipantId { get; set; } = Guid.Empty;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to build instances while
        /// reading.
        /// </summary>
        public ConfDelegateSeatAssignment()
        {

        }

        /// <summary>
        /// SeatName is not set here and stays an empty string; Present defaults to false when not
        /// given.
        /// </summary>
        public ConfDelegateSeatAssignment(Guid SeatId, string DeviceId, Guid ParticipantId, bool Present = false)
        {
            this.SeatId = SeatId;
            this.DeviceId = DeviceId;
            this.ParticipantId = ParticipantId;
            this.Present = Present;
        }


        public bool Present { get; set; }


    }


    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ConfVotingIndividualResult
    {
        public Guid ParticipantId { get; set; } = Guid.Empty;
        public bool Present { get; set; } = true;
        public int AnswerId { get; set; } = 255;

        /// <summary>
        /// Without arguments, a result has AnswerId 255 and Present true; the other constructor
        /// overwrites all three values.
        /// </summary>
        public ConfVotingIndividualResult()
        {

        }

        public ConfVotingIndividualResult(Guid ParticipantId, int AnswerId, bool Present)
        {
            this.AnswerId = AnswerId;
            this.ParticipantId = ParticipantId;
            this.Present = Present;
        }
    }


}
