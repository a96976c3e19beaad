/*
 * Runs a callback over and over on its own above-normal-priority thread until it is stopped.
 * Enable starts the thread and gives it a new ManualResetEvent. The loop calls the callback, then
 * waits on that event for the interval. Disable sets the event, so the next wait returns true and
 * the loop ends.
 */
using System.Threading;

namespace VelneVex.Tooling
{
    class AccurateTimer
    {
        Thread _Thread;
        volatile ManualResetEvent _Signal;

        readonly int _Milliseconds;
        readonly IAccurateTimerCallback _Callback;

        public AccurateTimer( int milliseconds, IAccurateTimerCallback callback )
        {
            // The interval is clamped to at least 1 ms, so 0 or a negative value becomes 1.
            _Milliseconds = (milliseconds < 1) ? 1 : milliseconds;
            _Callback = callback;
        }

        void Run(object obj)
        {
            // The loop takes the event from the start argument rather than from _Signal, so it
            // keeps its reference after Disable nulls the field.
            var e = (ManualResetEvent)obj;
            // Because this is do-while, the first tick fires at once, and each gap between ticks
            // is the callback's run time plus the wait.
            do
            {
                _Callback?.AccurateTimerTick(this);
            } while (!e.WaitOne(_Milliseconds)); // returns true if signaled
        }

        public void Enable( )
        {
            if (_Thread != null)
                return;

            _Thread = new Thread(Run)
            {
                Priority = ThreadPriority.AboveNormal,
                Name = "AccurateTimer"
            };
            _Signal = new ManualResetEvent(false);
            _Thread.Start(_Signal);
        }

        public void Disable( )
        {
            if (_Signal != null)
                _Signal.Set();
            _Thread = null;
            _Signal = null;
        }
    }
}
