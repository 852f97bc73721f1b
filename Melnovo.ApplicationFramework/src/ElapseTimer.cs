/*
 * Measures nested elapsed times with the Stopwatch high-resolution counter. Start pushes the
 * current tick count onto a shared stack. Stop reads the counter and pops the matching start.
 * Duration then divides the difference by the tick frequency to give seconds. All state is static,
 * so each Stop pairs with the most recent unmatched Start across all callers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
namespace Melnovo.ApplicationFramework
{
    public class ElapseTimer
    {
        /// <summary>
        /// Holds the open start tick counts. Its depth is the nesting level that sets the
        /// indentation in WriteDuration.
        /// </summary>
        static Stack startTimes;
        static long startTime = 0;
        static long stopTime = 0;
        static long freq = 0;

        // The counter is Stopwatch's, which every runtime has (Kernel32's exists on Windows only).
        static bool QueryPerformanceCounter(out long lpPerformanceCount)
        {
            lpPerformanceCount = Stopwatch.GetTimestamp();
            return true;
        }

        static bool QueryPerformanceFrequency(out long lpFrequency)
        {
            lpFrequency = Stopwatch.Frequency;
            return true;
        }

        static ElapseTimer()
        {
            startTimes = new Stack(16);
            if (!QueryPerformanceFrequency(out freq))
            {
                throw new Win32Exception();
            }
        }

        /// <summary>
        /// Also sets startTime, so Duration read before Stop uses whatever stopTime was left from
        /// earlier.
        /// </summary>
        static public long Start()
        {
            QueryPerformanceCounter(out startTime);
            startTimes.Push(startTime);
            return startTime;
        }

        static public long Stop()
        {
            QueryPerformanceCounter(out stopTime);
            // Restores the start that matches this Stop. Stop without an open Start throws
            // InvalidOperationException because the stack is empty.
            startTime = (long)startTimes.Pop();
            return stopTime;
        }

        static public double Duration
        {
            get
            {
                // Example: a start at 1,000 ticks and a stop at 4,001,000 ticks with a frequency
                // of 10,000,000 give 0.4 seconds.
                return (double)(stopTime - startTime) / freq;
            }
        }

        static public long Frequency
        {
            get
            {
                QueryPerformanceFrequency(out freq);
                return freq;
            }
        }
        static public void WriteDuration(string message)
        {
            // Writes Count + 1 five-space indents to the console. With no open timers this is one
            // indent.
            for (int i = 0; i <= startTimes.Count; ++i)
            {
                Console.Write("     ");
            }
            LogViewer.LogMessage(message + ": " + Duration.ToString("F3") + " secs.");
        }

        static public void WriteDuration(bool flag, string message)
        {
            if (flag)
            {
                for (int i = 0; i <= startTimes.Count; ++i)
                {
                    Console.Write("     ");
                }
                LogViewer.LogMessage(message + ": " + Duration.ToString("F3") + " secs.");
            }
        }

        static public void MessageBoxDuration(string message)
        {
            LogViewer.LogMessage(message + ": " + Duration.ToString("F3") + " secs.");
        }
    }
}
