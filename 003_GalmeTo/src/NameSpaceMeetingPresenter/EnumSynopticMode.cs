/*
 * Synoptic view modes with implicit values from Vote 0 to Interpreter 4.
 */
namespace NameSpaceMeetingPresenter
{
    public enum EnumSynopticMode
    {
        Vote,
        Speaker,
        Attendance,
        Camera,
        Interpreter
    }
}
