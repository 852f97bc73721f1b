/*
 * Reports exceptions by writing a message and the formatted exception to the console; Show also
 * displays the same text in an error message box. PMLNetException chains get their own formatting,
 * while any other exception uses its ToString.
 */
using System;
using System.Windows.Forms;
using Melnovo.Core.PMLNet;

namespace Dravarix.PmlStd.Exceptions
{
    /// <summary>
    ///     Represents the default ErrorHandler for an exceptions.<br />
    ///     It shows exceptions as MessageBox and writes exceptions to the console.
    /// </summary>
    internal class DefaultErrorHandler : IErrorHandler
    {
        /// <inheritdoc />
        public void Show(string message, Exception e)
        {
            // Formatted once so the console line and the message box show identical text.
            var exceptionString = ExceptionToString(e);
            Console.WriteLine("{0}: {1}", message, exceptionString);
            MessageBox.Show(exceptionString, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <inheritdoc />
        public void Write(string message, Exception e)
        {
            Console.WriteLine("{0}: {1}", message, ExceptionToString(e));
        }

        private static string ExceptionToString(Exception ex)
        {
            return ex is PMLNetException ? PmlExceptionToString((PMLNetException)ex) : ex.ToString();
        }

        /// <summary>
        /// Walks the inner chain recursively: each PMLNetException level appends " ---&gt; " plus
        /// its inner exception's text, then its own stack trace.
        /// </summary>
        private static string PmlExceptionToString(PMLNetException ex)
        {
            var reply = ex.ToString();
            if (ex.InnerException != null)
            {
                reply += " ---> " + ExceptionToString(ex.InnerException);
            }

            return reply + Environment.NewLine + ex.StackTrace;
        }
    }
}
