/*
 * Lists the update stages, with a callback contract reporting the current stage and numeric
 * progress.
 */
namespace VelneVex.Update
{
    public enum UpdateState
    {
        Start,
        Download,
        Verify,
        Install,
        Finish
    }

    public interface IUpdateProgress
    {
        void NotifyUpdateState(UpdateState state);
        void NotifyProgression(int progression);
    }
}
