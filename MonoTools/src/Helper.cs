/*
 * Checks once, when the class is first used, whether the code runs on Mono.
 */
using System;

namespace MonoTools
{
    public static class Helper
    {
        static Helper()
        {
            // Only Mono defines the Mono.Runtime type, so other runtimes return null here.
            IsMono = Type.GetType("Mono.Runtime") != null;
        }

        public static bool IsMono { get; private set; }
        public static bool IsNotMono { get { return !IsMono; } }
    }
}
