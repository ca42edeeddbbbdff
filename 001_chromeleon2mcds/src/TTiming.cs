/*
 * Measures elapsed time for a labelled block from construction. StopAndLog writes the result at
 * Trace level and, for blocks marked external, adds it to the static ExternalTime total, which
 * LogExternalTime reports at the end of the program. Stop writes to the console instead and adds
 * nothing to the total.
 */
using System;
using System.Diagnostics;


namespace chromeleon2mcds
{
    internal class TTiming
    {
        private readonly Stopwatch Timer;
        private readonly String Label;
        private readonly bool IsExternal;
        private readonly string ExternalTag;
        /// <summary>
        /// Shared by all instances and only ever increased; it is never reset.
        /// </summary>
        internal static long ExternalTime;

        internal TTiming( string aLabel, bool aIsExternal = false )
        {
            Label = aLabel;
            Timer = Stopwatch.StartNew();
            IsExternal = aIsExternal;
            ExternalTag = IsExternal ? " (EXT)" : "";
        }

        internal void Stop()
        {
            Timer.Stop();
            Console.WriteLine( $"TIMING{ExternalTag} {Label} = {Timer.ElapsedMilliseconds} ms" );
        }

        internal void StopAndLog()
        {
            Timer.Stop();
            if ( IsExternal ) { ExternalTime += Timer.ElapsedMilliseconds; }
            TLogger.Trace( $"TIMING{ExternalTag} {Label} = {Timer.ElapsedMilliseconds} ms" );
        }

        internal static void LogExternalTime()
        {
            TLogger.Trace( $"TIMING External time = {ExternalTime} ms" );
        }
    }
}
