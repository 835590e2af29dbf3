/*
 * Pointer input actions: clicks, drag and wheel, with none at 0.
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

public enum enumTouchMethod
{
	none,
	down,
	up,
	drag,
	rightdown,
	rightup,
	wheelup,
	wheeldown
}
