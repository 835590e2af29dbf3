/*
 * Speaker roles from none 0 to 7. This enum has no Serializable attribute, unlike most enums here.
 */
namespace GalmeTo
{
	public enum EnumSpeakerType
	{
		none = 0,
		IsSpeaker = 1,
		IsPrioritySpeaker = 2,
		IsResponder = 3,
		IsCommenter = 4,
		IsImportant = 5,
		IsHomeSpeaker = 6,
		isHomeImportantSpeaker = 7
	}
}
