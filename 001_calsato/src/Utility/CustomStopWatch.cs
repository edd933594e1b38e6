/*
 * Extends Stopwatch to record when it was last started and stopped: Start and Restart stamp
 * StartAt, Stop stamps EndAt, and Reset clears both.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace calsato.Utility
{
    public class CustomStopWatch : Stopwatch
    {

        public DateTime? StartAt { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public DateTime? EndAt { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// These methods hide the base ones with new instead of overriding them, so a call through
        /// a Stopwatch-typed reference runs the base method and leaves the stamps unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void Start()
        {
            StartAt = DateTime.Now;

            base.Start();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void Stop()
        {
            EndAt = DateTime.Now;

            base.Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void Reset()
        {
            StartAt = null;
            EndAt = null;

            base.Reset();
        }

        /// <summary>
        /// Restart stamps only StartAt and keeps the earlier EndAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void Restart()
        {
            StartAt = DateTime.Now;

            base.Restart();
        }
    }
}
