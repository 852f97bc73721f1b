/*
 * Application error for PDMS carrying module and error numbers; the constructors forward to the
 * base class, and one text property renders all three values together.
 */
namespace Dravarix.PmlStd.PmlNet
{
    /// <summary>
    /// An application-defined error returned to PDMS.
    /// </summary>
    public class PmlNetException : Melnovo.Core.PMLNet.PMLNetException
    {
        public PmlNetException(int moduleNumber, int errorNumber, string message) : base(moduleNumber, errorNumber, message)
        {
        }

        /// <summary>
        /// The message goes through string.Format first, so any literal braces in it must be
        /// doubled.
        /// </summary>
        public PmlNetException(int moduleNumber, int errorNumber, string message, params object[] formatFiller) : base(moduleNumber, errorNumber, string.Format(message, formatFiller))
        {
        }

        public string ExceptionString
        {
            get
            {
                return string.Format("PML Exception ({0}, {1}): {2}", ModuleNumber, ErrorNumber, ErrorMessage);
            }
        }
    }
}
