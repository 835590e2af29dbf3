/*
 * Video output sources, numbered implicitly from MainScreenWithOverlay 0 to RemoteSpeakerNr 19.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum VideoSource
	{
		MainScreenWithOverlay,
		MainScreenWithoutOverlay,
		MainScreenWithoutOverlayWithClient,
		VideoInput,
		JustOverlay,
		QuadrantView,
		MainScreenKey,
		MainScreenFill,
		CameraControlPreview,
		CameraControlPreviewWithBoxes,
		Presentation,
		MainScreenDelNameAndTimer,
		MainScreenNoPresentation,
		CleanFeedNoPresentation,
		MosaicView,
		MosaicView2,
		VideoTemplate,
		SpeakerNr,
		RoomSpeakerNr,
		RemoteSpeakerNr,
		/// <summary>
		/// None is int.MaxValue, which keeps it clear of the implicit range. As a result the zero
		/// default is MainScreenWithOverlay, not None.
		/// </summary>
		None = 2147483647
	}
}
