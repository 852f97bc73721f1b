/*
 * Writes process diagnostics to the log: loaded modules with sizes and base addresses, CPU times,
 * and wall-clock timing. A static constructor captures the current process once and seeds a shared
 * timestamp with its start time. WriteProcessElapsedTime reads and advances that timestamp, so
 * each call reports the time since the previous call.
 */
using System.Diagnostics;

namespace Melnovo.ApplicationFramework
{
    public class Diagnostics
    {
        static Process _currentProcess;
        /// <summary>
        /// Holds the moment of the last WriteProcessElapsedTime call. Before the first call it
        /// holds the process start time.
        /// </summary>
        static System.DateTime _elapseTimeStamp;
        static Diagnostics()
        {
            _currentProcess = Process.GetCurrentProcess();
            _elapseTimeStamp = _currentProcess.StartTime;
        }


        public static void WriteModules()
        {
            LogViewer.LogMessage("Loaded Modules");
            foreach (ProcessModule module in _currentProcess.Modules)
            {
                // Sizes and addresses are written in hexadecimal.
                LogViewer.LogMessage("Name = " + module.ModuleName + " MemorySize = " + module.ModuleMemorySize.ToString("X") + " BaseAddress = " + module.BaseAddress.ToString("X"));
            }
        }

        public static void WriteProcessorTime(string message)
        {
            LogViewer.LogMessage(message + 
                ": CPU User Time = " + _currentProcess.UserProcessorTime.ToString() +
                " CPU System Time = " + _currentProcess.PrivilegedProcessorTime.ToString() +
                " Total CPU Time = " + _currentProcess.TotalProcessorTime.ToString());
        }

        public static void WriteProcessElapsedTime(string message)
        {
            System.TimeSpan elapsedTime = System.DateTime.Now - Process.GetCurrentProcess().StartTime;
            // For example, a first call 2 s after start gives Elapsed 2 s and Delta 2 s; a call at
            // 5 s then gives Elapsed 5 s and Delta 3 s.
            System.TimeSpan deltaTime = System.DateTime.Now - _elapseTimeStamp;
            LogViewer.LogMessage(message +
                ": Process Elapsed Time = " + elapsedTime.ToString() +
                " Delta = " + deltaTime.ToString());
                _elapseTimeStamp = System.DateTime.Now;
                
        }
    }
}
