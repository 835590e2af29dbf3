/*
 * Holds static values that are internal to the assembly and shared by its code; they are plain
 * mutable fields, not constants.
 */
namespace GalmeTo
{
    internal class GlobalSharedData
    {
        internal static System.DateTime BuildTime = new System.DateTime(2024, 1, 7);
        internal static System.DateTime BuildTime2 = new System.DateTime(2024, 1, 8);

        internal static int RecommendedNvidiaBuild = 54600;
    }
}
