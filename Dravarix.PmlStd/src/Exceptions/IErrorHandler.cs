using System;

namespace Dravarix.PmlStd.Exceptions
{
    /// <summary>
    ///     Represents a error handler which can handle an exceptions.<br />
    ///     Specify a ErrorHandler for this program at launch time with the
    ///     <see cref="ExceptionHandling.ErrorHandler">ErrorHandler property</see>.
    /// </summary>
    public interface IErrorHandler
    {
        /// <summary>
        ///     Shows an exception somehow, if it is unclear whether the user will see the exception, consider
        ///     writing the error, using <see cref="IErrorHandler.Write" />.
        /// </summary>
        /// <param name="message">The message as to what cause led to this exception.</param>
        /// <param name="e">an exception which the operation caused.</param>
        void Show(string message, Exception e);

        /// <summary>
        ///     Writes an error in some manner. For a useful implementation of writing an exception to a log, use
        ///     <see cref="IErrorHandler.Show" />.
        /// </summary>
        /// <param name="message">The message as to what cause led to this exception.</param>
        /// <param name="e">an exception which the operation caused.</param>
        void Write(string message, Exception e);
    }
}
