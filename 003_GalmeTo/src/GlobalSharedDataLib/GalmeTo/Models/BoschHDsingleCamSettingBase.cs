/*
 * Control state for one camera, almost all of it runtime-only and excluded from XML. It holds
 * connection details, handshake and command timestamps, response bookkeeping and a command queue.
 * The queue list is also the lock object that ClearQueue uses. Dropping the camera out of use
 * through Inuse triggers ClearQueue, which trims the queue and resets the two post-process wait
 * flags. The timestamp fields start at GlobalData.GetDateTimeNow() when the object is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using System.Xml.Serialization;
using GalmeTo;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class BoschHDsingleCamSettingBase
	{
		/// <summary>
		/// The getter always returns false for a fixed camera, whatever is stored. The setter
		/// compares against the stored _inUse, not the getter, and clears the queue only on a
		/// change from true to false. Setting false again therefore does not clear it again.
		/// </summary>
		[XmlIgnore]
		public bool Inuse
		{
			get
			{
				if (IsFixedCamera)
					return false;
				return this._inUse;
			}
			set
			{
				if (value == false && this._inUse)
					ClearQueue();
				this._inUse = value;
			}
		}

		[XmlIgnore]
		public ICameraControlInterface CameraControlInterface; 

		[XmlIgnore] public bool ResetOnceDone;
		[XmlIgnore] public bool IsFixedCamera;
		[XmlIgnore] public bool ZoomFound;
		[XmlIgnore] public bool PTZfound;

		[XmlIgnore] public int PTlength;
		[XmlIgnore] public bool WaitForPostProcessSeen;
		[XmlIgnore] public bool WaitForPostProcessConfirmed;

		[XmlIgnore] public DateTime LastReceivedHandshake = DateTime.MinValue;
		[XmlIgnore] public DateTime LastSendHandshake = DateTime.MinValue;
		[XmlIgnore] public bool LastCommandWasZoom;
		[XmlIgnore] public int PanasonicLastReceivedZoomValue;
		[XmlIgnore] public bool FirstTimeAliveSeen;
		[XmlIgnore] public bool InProgress;
		private bool _inUse;
		[XmlIgnore] public int InuseSpeaker;
		[XmlIgnore] public bool IsAlive;
		[XmlIgnore] public string ConnectedIPaddress = "";
		[XmlIgnore] public int CameraNumber = 1; // default presumes single camera
		[XmlIgnore] public DateTime OverviewSetStamp = GlobalData.GetDateTimeNow();
		[XmlIgnore] public DateTime OverviewWaitStamp = GlobalData.GetDateTimeNow();
		[XmlIgnore] public bool ErrorMessageProduced = false;
		[XmlIgnore] public DateTime LastSonyStamp = GlobalData.GetDateTimeNow();
		[XmlIgnore] public DateTime LastPrepositionCommandStamp = GlobalData.GetDateTimeNow();
		[XmlIgnore] public bool LastCommandWasError = false;
		[XmlIgnore] public int LastCommandWasErrorCount = 0;
		[XmlIgnore] public int ExpectedResponses = 0;
		[XmlIgnore] public DateTime LastCamFaiureStamp;
		[XmlIgnore] public bool CommandInSecondQueue;
		[XmlIgnore] public DateTime ExtraCameraDelayStamp;
		[XmlIgnore] public bool LastCommandAccepted = true;
		[XmlIgnore] public bool LastCommandProcessed = true;
		[XmlIgnore] public DateTime LastAcceptedCommandStamp = GlobalData.GetDateTimeNow();
		[XmlIgnore] public SonyCameraQueueComands LastsonyCameraQueueCommands;

		[XmlIgnore] public bool LastCommandProcessedSecond = true;
		[XmlIgnore] public bool SwitchingAllowed = false;
		[XmlIgnore] public System.Net.Sockets.Socket ViscaTcpSocket = null;
		[XmlIgnore] public byte[] RemainingBytes;
		[XmlIgnore] public byte[] PTZzoomPayload = new byte[20];

		[XmlIgnore] public bool RequestPanTiltZoomValues = false;

		/// <summary>
		/// ClearQueue locks on this list instance while it edits it.
		/// </summary>
		[XmlIgnore]
		public List<SonyCameraQueueComands> cameraCommandQueue = new List<SonyCameraQueueComands>();

		[XmlIgnore] public uint sequenceNumber = 1;

		[XmlIgnore]
		public System.Net.IPEndPoint endpoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 1);


		[XmlIgnore] public DateTime ViscaTcpSocketTryConnectStamp = DateTime.MinValue;
		[XmlIgnore] public string LastViscaIpAddress = ""; 


		[XmlIgnore] public object HikVisionOnvivController;

		[XmlIgnore] public SeatCameraStatus LastSEatCam = new SeatCameraStatus();
		[XmlIgnore] public DateTime LastPanasonicStamp = GlobalData.GetDateTimeNow();

		/// <summary>
		/// Works in two passes under the queue lock, then resets both post-process wait flags.
		/// Afterwards the queue holds only entries marked DoCancel, including any that were marked
		/// before the call.
		/// </summary>
		public void ClearQueue()
		{
			{
				lock (cameraCommandQueue)
				{
					bool cancelled = false;
					bool cancelledZ = false;
					bool cancelledDone = false;
					// Marks only the first entry of each of RecallPreposPT, RecallPreposZ and
					// CameraPreposDone. For example, in the queue [PT, Z, PT, Done], indices 0, 1
					// and 3 are marked.
					for (int i = 0; i < cameraCommandQueue.Count; i++)
					{
						if (cameraCommandQueue[i].type == EnumSonyCamCommandType.RecallPreposPT && !cancelled)
						{
							cameraCommandQueue[i].DoCancel = true;
							cancelled = true;
						}
						if (cameraCommandQueue[i].type == EnumSonyCamCommandType.RecallPreposZ && !cancelledZ)
						{
							cameraCommandQueue[i].DoCancel = true;
							cancelledZ = true;
						}
						if (cameraCommandQueue[i].type == EnumSonyCamCommandType.CameraPreposDone && !cancelledDone)
						{
							cameraCommandQueue[i].DoCancel = true;
							cancelledDone = true;
						}
					}
					// Walks backward so that RemoveAt never shifts an entry the loop has yet to
					// visit. Every entry not marked for cancel is removed, so [PT, Z, PT, Done]
					// becomes [PT, Z, Done].
					for (int i = cameraCommandQueue.Count - 1; i >= 0; i--)
					{
						if (!cameraCommandQueue[i].DoCancel)
							cameraCommandQueue.RemoveAt(i);
					}
					WaitForPostProcessSeen = false;
					WaitForPostProcessConfirmed = false;
				}
			}
			
		}
	}
}
