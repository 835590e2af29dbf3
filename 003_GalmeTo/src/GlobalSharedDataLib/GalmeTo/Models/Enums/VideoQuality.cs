/*
 * High is 0, the default, although Low is declared first.
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

public enum VideoQuality
{
    Low = 1,
    High = 0,
    LowAndHigh = 2
}
