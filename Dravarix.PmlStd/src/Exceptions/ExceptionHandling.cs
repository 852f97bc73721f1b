using System;
using Melnovo.Core.PMLNet;
using Melnovo.Core.Utilities.Messaging;

namespace Dravarix.PmlStd.Exceptions
{
    /// <summary>
    ///     Represents methods which provide functionality to handle exceptions.
    /// </summary>
    public static class ExceptionHandling
    {
        /// <summary>
        /// Starts with a default so that the wrappers never find the handler null.
        /// </summary>
        private static IErrorHandler ErrorHandlerField = new DefaultErrorHandler();

        /// <summary>
        ///     Gets or sets the <c>ErrorHandlerField</c> for the entire program. Custom ErrorHandlers
        ///     should be specified at launch of the with this. If no <c>ErrorHandlerField</c> is specified it will
        ///     report exceptions by writing them to the console and showing them in a message box.
        /// </summary>
        public static IErrorHandler ErrorHandler
        {
            get { return ErrorHandlerField; }
            // Assigning null restores the default handler instead of leaving none.
            set { ErrorHandlerField = value ?? new DefaultErrorHandler(); }
        }

        /// <summary>
        ///     This handles any exception passed here, such that they are cast to a PMLNetException.<br />
        ///     A ErrorHandler should be specified, if no one is specified the exception is written to the console.
        /// </summary>
        /// <param name="body">the body to be wrapped in the error handler.</param>
        public static void WrapPmlException(Action body)
        {
            // Every failure is written to the handler before it is rethrown. Only Write is used
            // here, so nothing is shown to the user.
            try
            {
                body();
            }
            catch (PMLNetException e)
            {
                ErrorHandlerField.Write("Error", e);
                // A PML.NET exception is rethrown as it is, keeping its original numbers and
                // stack.
                throw;
            }
            catch (PdmsException e)
            {
                ErrorHandlerField.Write("Error", e);
                // Engine errors keep their module and message numbers, so scripts see the same
                // error codes.
                throw CreateException(
                    e.Error.ModuleNumber,
                    e.Error.MessageNumber,
                    e.ToString(),
                    e);
            }
            catch (Exception e)
            {
                ErrorHandlerField.Write("Error", e);
                // Any other exception becomes module 1000, message 1. The original is kept as the
                // inner exception.
                throw CreateException(1000, 1, e.ToString(), e);
            }
        }

        /// <summary>
        ///     Executes the body action, such that an <see cref="Exception" />-Object which is not a
        ///     <see cref="PMLNetException" />is handled and is thrown as a <see cref="PMLNetException" />.<br />
        ///     <see cref="IErrorHandler">ErrorHandler</see> should be specified, if no one is specified the exception is
        ///     written to the console.
        /// </summary>
        /// <typeparam name="T">the returntype of the body, whose exceptions will be handled.</typeparam>
        /// <param name="body">the function to be wrapped in the error handler.</param>
        /// <returns>
        ///     the the return type of the body, whose exceptions <see cref="ExceptionHandling.WrapPmlException(Action)" />
        ///     handles.
        /// </returns>
        public static T WrapPmlException<T>(Func<T> body)
        {
            // The result stays default(T) only if body throws, and then the exception propagates,
            // so the default is never returned.
            var result = default(T);
            WrapPmlException(() => { result = body(); });
            return result;
        }

        /// <summary>
        ///     Gets a <see cref="PMLNetException">Pml Net Exception</see> from the given module Number, message, number and
        ///     innerExpection.
        /// </summary>
        /// <param name="moduleNumber">The number of the module which threw the exception.</param>
        /// <param name="errorNumber">The number of the message of the exception.</param>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <returns>An instance of PMLNetException containing the information specified in the parameters above.</returns>
        public static PMLNetException CreateException(
            int moduleNumber, int errorNumber, string message,
            Exception innerException)
        {
            return new PMLNetException(moduleNumber, errorNumber, message, innerException);
        }

        internal static bool IsInvalidAttributeError(this PdmsException ex)
        {
            // Module 2, message 201 is the engine's invalid-attribute error, matched by its number
            // pair.
            return ex.Error.ModuleNumber == 2 && ex.Error.MessageNumber == 201;
        }

        /// <summary>
        ///     Executes the body if possible, and otherwise issues a warning to which field the
        ///     <see cref="Exception" />-Object to which the <see cref="IErrorHandler">IErrorHandler</see> handles.
        /// </summary>
        /// <param name="body">the body to be wrapped in the error handler.</param>
        public static void WarnAndIgnoreException(Action body)
        {
            WarnAndIgnoreException(body, "Unhandled Exception");
        }

        /// <summary>
        ///     Executes the body if possible, and otherwise issues a warning containing the specified
        ///     <paramref name="message" /> and the exception stringified.
        /// </summary>
        /// <param name="body">the body to be wrapped in the error handler.</param>
        /// <param name="message">the message to be shown.</param>
        public static void WarnAndIgnoreException(Action body, string message)
        {
            try
            {
                body();
            }
            catch (Exception e)
            {
                // Every exception, of any type, is shown and then swallowed. The caller never
                // learns that body failed.
                ErrorHandlerField.Show(message, e);
            }
        }
    }
}
