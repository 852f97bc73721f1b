/*
 * Static logging sink. Messages are held in a shared list until Running is set to true. At that
 * point the held messages are written to the console and the list is cleared. While Running stays
 * true, later messages go straight to the console. The form hides on close instead of closing, so
 * one instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melnovo.ApplicationFramework
{
    public partial class LogViewer : Form
    {
        #region Fields (2)

        /// <summary>
        /// Shared by all instances. It is allocated by the instance constructor, which the static
        /// logViewer field runs during type initialization.
        /// </summary>
        static List<string> messageBuffer;
        static bool running = false;

        #endregion Fields 

        #region Constructors (1)

        public LogViewer()
        {
            InitializeComponent();
            // Each new instance replaces the shared list with an empty one.
            messageBuffer = new List<string>();
        }

        #endregion Constructors 

        #region Properties (1)

        public static bool Running
        {
            set
            {
                running = value;
                if (running)
                {
                    // Writes buffered messages in the order they were logged.
                    foreach (string message in messageBuffer)
                    {
                        Console.WriteLine(message);
                        Console.Out.Flush();
                    }
                    messageBuffer.Clear();
                }
            }
        }

        #endregion Properties 

        #region Methods (3)

        // Public Methods (2) 

        public static void LogMessage(string message)
        {
            // Setting Running back to false makes later messages buffer again.
            if (running)
            {
                Console.WriteLine(message);
            }
            else
            {
                messageBuffer.Add(message);
            }
            
        }

        public static void LogMessageFormat(string format, params object[] args)
        {
           // string.Format throws FormatException if the placeholders do not match args.
           LogMessage(string.Format(format, args));
        }

        // Private Methods (1) 

        private void LogViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel the Closing event from closing the form.
            e.Cancel = true;
            // Don't terminate the form just hide it.
            ((Form)sender).Hide();
        }

        #endregion Methods 
    }
}
