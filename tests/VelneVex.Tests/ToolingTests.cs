/*
 * Checks two tooling helpers: large-number formatting under the invariant culture, and a callback
 * timer that must tick while enabled and stay silent once disabled.
 */
using System.Globalization;
using System.Threading;
using VelneVex.Tooling;
using VelneVex.UI.Tools;
using Xunit;

namespace VelneVex.Tests
{
    public class ToolingTests
    {
        [Fact]
        public void LargeNumbersTakeTheirScaleSuffix()
        {
            // The invariant culture makes the decimal separator a dot. The previous culture is
            // restored in finally even when an assertion fails, because the culture belongs to the
            // thread and other tests may run on it.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("999", NumberHelper.FormatLargeNumber(999));
                // Scaled values get one decimal by default (1 000 → 1.0k), or the count asked for
                // (2 500 000 000 with 2 → 2.50G). Negatives, here -5000, are left unscaled.
                Assert.Equal("1.0k", NumberHelper.FormatLargeNumber(1_000));
                Assert.Equal("1.2M", NumberHelper.FormatLargeNumber(1_234_567));
                Assert.Equal("2.50G", NumberHelper.FormatLargeNumber(2_500_000_000, 2));
                Assert.Equal("-5000", NumberHelper.FormatLargeNumber(-5000));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Ticks is incremented with Interlocked because the timer calls back on another thread
        /// while the test reads it.
        /// </summary>
        class Counter : IAccurateTimerCallback
        {
            public int Ticks;
            public void AccurateTimerTick(object source) => Interlocked.Increment(ref Ticks);
        }

        [Fact]
        public void TimerTicksUntilDisabled()
        {
            var counter = new Counter();
            var timer = new AccurateTimer(5, counter);

            timer.Enable();
            // Polls for up to 200 × 10 ms = 2 s, stopping as soon as three ticks arrive.
            for (int i = 0; i < 200 && counter.Ticks < 3; i++) Thread.Sleep(10);
            timer.Disable();
            // The 50 ms pause lets a tick already under way finish before the snapshot. The next
            // 100 ms must then add none.
            Thread.Sleep(50);
            var stopped = counter.Ticks;
            Thread.Sleep(100);

            Assert.True(stopped >= 3);
            Assert.Equal(stopped, counter.Ticks);
        }
    }
}
