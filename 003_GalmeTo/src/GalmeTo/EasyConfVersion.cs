/*
 * Compile-time constant version parts: upper 11, lower 0, build 16.
 */
namespace GalmeTo;

internal static class EasyConfVersion
{
	internal const int Upper = 11;

	internal const int Lower = 0;

	internal const int Build = 16;
}
