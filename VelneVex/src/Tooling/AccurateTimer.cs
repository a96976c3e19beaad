/*
 * Runs a callback on its own above-normal-priority thread: once right away, then again each time
 * the configured interval passes without a stop signal. Enable starts the thread and does nothing
 * if one already exists. Disable sets the event that ends the loop and clears both fields, so
 * Enable can start a new thread afterwards.
 */
using System.Threading;

namespace VelneVex.Tooling {
    class AccurateTimer {

        private Thread _Thread;
        private volatile ManualResetEvent _Signal;

        private readonly int _Milliseconds;
        private readonly IAccurateTimerCallback _Callback;

        public AccurateTimer(int milliseconds, IAccurateTimerCallback callback) {
            // Intervals below 1 ms, including zero and negatives, are raised to 1.
            _Milliseconds = milliseconds < 1 ? 1 : milliseconds;
            _Callback = callback;
        }

        private void Run(object obj) {
            ManualResetEvent signal = (ManualResetEvent) obj;
            do {
                _Callback?.AccurateTimerTick(this);
            } while (!signal.WaitOne(_Milliseconds));
        }

        public void Enable() {
            if (_Thread != null)
                return;

            _Thread = new Thread(Run) {
                Priority = ThreadPriority.AboveNormal,
                Name = "AccurateTimer"
            };

            _Signal = new ManualResetEvent(false);
            _Thread.Start(_Signal);
        }

        public void Disable() {
            if (_Signal != null)
                _Signal.Set();
            _Thread = null;
            _Signal = null;
        }

    }
}
