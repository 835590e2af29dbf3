/*
 * Reports one seat's link state: name, GUID id, conference type, seat type, a connected flag, and
 * battery and signal readings. The seat type defaults to "Delegate", and the battery and signal
 * readings default to -1.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class SeatConnectionStatus
	{
		public string Name { get; set; } = "";


		public Guid Id { get; set; } = Guid.Empty;


		public EnumConferenceType conferenceType { get; set; } = EnumConferenceType.ApiConfSeat;


		public string SeatType = "Delegate";

		public int BatteryStatus = -1;

		public int SignalStatus = -1;

		public SeatConnectionStatus()
		{
		}

		/// <summary>
		/// Leaves SeatType at its initializer. The overload below differs only by taking SeatType
		/// as a string fifth argument, so a call that passes a string in that position selects it.
		/// </summary>
		public SeatConnectionStatus(string name, Guid id, bool connected, EnumConferenceType conferenceType, int BatteryStatus = -1, int SignalStatus = -1)
		{
			Name = name;
			Id = id;
			Connected = connected;
			this.conferenceType = conferenceType;
			this.BatteryStatus = BatteryStatus;
			this.SignalStatus = SignalStatus;
		}

		public SeatConnectionStatus(string name, Guid id, bool connected, EnumConferenceType conferenceType, string SeatType, int BatteryStatus = -1, int SignalStatus = -1)
		{
			Name = name;
			Id = id;
			Connected = connected;
			this.conferenceType = conferenceType;
			this.SeatType = SeatType;
			this.BatteryStatus = BatteryStatus;
			this.SignalStatus = SignalStatus;
		}

		public bool Connected { get; set; }
	}
}
