/*
 * Delegate drawing states, numbered from none at 0 to raisehands at 5.
 */
namespace GalmeTo;

public enum DrawDelegateEnum
{
	none,
	speaker,
	request,
	response,
	Group,
	raisehands
}
