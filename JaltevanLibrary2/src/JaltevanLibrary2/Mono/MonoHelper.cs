/*
 * Reports whether the Mono runtime hosts the process via Mono.Runtime.
 */
using System;

namespace JaltevanLibrary2.Mono
{
    class MonoHelper
    {
        public static bool IsRunningOnMono()
        {
            return Type.GetType("Mono.Runtime") != null;
        }
    }
}
