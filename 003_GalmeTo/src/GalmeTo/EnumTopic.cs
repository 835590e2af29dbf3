/*
 * Message topics. Values are explicit but out of order: TestSystem 11 and SpeechtimeUpdate 1000
 * are declared before 7 to 10.
 */
namespace GalmeTo
{
	public enum EnumTopic
	{
		System = 0,
		Meeting = 1,
		Session = 2,
		Discussion = 3,
		Participant = 4,
		Seat = 5,
		Voting = 6,
		TestSystem = 11,
		SpeechtimeUpdate = 1000,
		CreateMeeting = 7,
		Message = 8,
		Screen = 9,
		LogAudio = 10,
	}
}
