/*
 * Timer play state: Running 0, which is also the default, Pauzed 1 and Stopped 2.
 */
namespace NameSpaceMeetingPresenter
{
    
    public enum EnumTimerPlayState
    {
        Running = 0,
        Pauzed = 1,
        Stopped = 2
    }
}
