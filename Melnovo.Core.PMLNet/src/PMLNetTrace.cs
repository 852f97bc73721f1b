/*
 * Writes PMLNet diagnostics, prefixed by severity, to every registered Trace listener, filtered by
 * a TraceSwitch. The static constructor creates the switch and then adds the optional file and
 * console listeners from app settings, so the first call to any Write method triggers this setup.
 */
using System;
using System.Diagnostics;
using System.Configuration;
using System.IO;

namespace Melnovo.Core.PMLNet
{
	#region PMLNetTrace
	// Trace output is controlled by the "PMLNetTraceSwitch" TraceSwitch.
	// The appSettings keys "PMLNetTraceLog" (log file path) and
	// "PMLNetTraceConsole" add a file and a console listener.
	public class PMLNetTrace
	{
		private static TraceSwitch		 m_PMLNetSwitch;

		static PMLNetTrace()
		{
			m_PMLNetSwitch = new TraceSwitch("PMLNetTraceSwitch", "PMLNet");
			// Must follow the creation of the switch, because failures inside Initialise are
			// reported through WriteLine, which reads the switch.
			Initialise();
		}

		public static void WriteException(Exception e)
		{
			WriteLine(TraceLevel.Error, "Error:" + e.Message);
			WriteLine(TraceLevel.Error, e.StackTrace);
		}

		public static void WriteError(string error)
		{
			WriteLine(TraceLevel.Error, "Error:" + error);
		}

		public static void WriteWarning(string warning)
		{
			WriteLine(TraceLevel.Warning, "Warning:" + warning);
		}

		public static void WriteInfo(string info)
		{
			WriteLine(TraceLevel.Info, "Info:" + info);
		}

		private static void Initialise()
		{
			// file listener

			if (ConfigurationSettings.AppSettings["PMLNetTraceLog"] != null)
			{
				// A failure to open the log is written as Info instead of thrown, so the type
				// still initialises.
				try
				{
					addFileListener(ConfigurationSettings.AppSettings["PMLNetTraceLog"]);
				}
				catch (Exception e)
				{
					string error = e.Message;
					WriteLine(TraceLevel.Info, "Info:" + error);
				}
			}

			// console listener

			if (ConfigurationSettings.AppSettings["PMLNetTraceConsole"] != null)
			{
				try
				{
					addConsoleListener();
				}
				catch (Exception e)
				{
					string error = e.Message;
					WriteLine(TraceLevel.Info, "Info:" + error);
				}
			}
		}

		private static void addFileListener(string logFile)
		{
			// delete existing file
			FileInfo logFileInfo = new FileInfo(logFile);

			// Removes the previous log so that FileMode.CreateNew does not throw on an existing
			// file.
			if (logFileInfo.Exists)
				logFileInfo.Delete();

			// create writer
			TextWriterTraceListener writer = new TextWriterTraceListener(
				new FileStream(logFile, FileMode.CreateNew));

			// add listener
			Trace.Listeners.Add(writer);
		}

		private static void addConsoleListener()
		{
			// create writer
			TextWriterTraceListener writer = new TextWriterTraceListener(System.Console.Out);

			// add listener
			Trace.Listeners.Add(writer);
		}

		private static void WriteLine(TraceLevel level, string output)
		{
			// TraceLevel rises with verbosity from Off (0) to Verbose (4), so a switch set to
			// Warning (2) passes Error and Warning messages but drops Info.
			if (m_PMLNetSwitch.Level >= level)
			{
				// Writes to each listener directly and then flushes, so the output is written out
				// at once.
				foreach (TraceListener listener in Trace.Listeners)
					listener.WriteLine(output);

				// Flush
				Trace.Flush();
			}
		}
	}
	#endregion
}
