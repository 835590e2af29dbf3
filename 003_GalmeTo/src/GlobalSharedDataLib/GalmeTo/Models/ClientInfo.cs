/*
 * Serializable client description whose every field is marked XmlAttribute, so XML serialization
 * writes the whole record as attributes of one element. It holds version numbers, screen size,
 * device-kind flags, a GUID, a slave type and initial names. The string fields default to empty
 * rather than null.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ClientInfo
	{
        /// <summary>
        /// Zeroes the version and size fields and stamps timeStamp with local time. VersionBuild is
        /// not set here and stays at its default of 0.
        /// </summary>
        public ClientInfo()
          {
            VersionLower = 0;
            VersionUpper = 0;
            Width = 0;
            Height = 0;
            this.timeStamp = DateTime.Now;
        }
		[XmlAttribute]
		public long StartTemplateId = 0;
		[XmlAttribute]
		public int VersionBuild;
		[XmlAttribute]
		public int VersionLower;
		[XmlAttribute]
		public int VersionUpper;
		[XmlAttribute]
		public DateTime timeStamp;
		[XmlAttribute]
		public int Width;
		[XmlAttribute]
		public int Height;
		[XmlAttribute]
		public bool IsMMDdevice;
		[XmlAttribute]
		public bool IsCamClient;
		[XmlAttribute]
		public bool IsWindows2D;
		[XmlAttribute]
		public bool RequestUnicast;

		[XmlAttribute]
		public bool IsAndroid = false;
		[XmlAttribute]
		public bool IsExternalControl = false;

		[XmlAttribute]
		public bool IsConfConnectDevice;
		[XmlAttribute]
		public string MMDoptions = "";
		[XmlAttribute]
		public bool InitialHallDisplay = false;

		[XmlAttribute]
		public int type = 0;

		[XmlAttribute]
		public bool OneShotAtTemplateChangeReq = false;

		[XmlAttribute]
		public bool PrioClient;

		[XmlAttribute]
		public bool NoFileAcess;
		/// <summary>
		/// Not initialized, so it is Guid.Empty unless it is assigned.
		/// </summary>
		[XmlAttribute]
		public Guid guid;
		[XmlAttribute]
		public ApiClientSlaveType SlaveType = ApiClientSlaveType.None;
		[XmlAttribute]
		public string InitialGroupedName = "";
		[XmlAttribute]
		public string InitialName = "";
		[XmlAttribute]
		public string Platform = "";
	}
}
