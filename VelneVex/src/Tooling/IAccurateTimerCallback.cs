/*
 * Callback contract for objects notified on each tick of an accurate timer.
 */
namespace VelneVex.Tooling
{
    public interface IAccurateTimerCallback
    {
        void AccurateTimerTick(object source);
    }
}
