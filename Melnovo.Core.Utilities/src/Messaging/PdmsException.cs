using System;

namespace Melnovo.Core.Utilities.Messaging
{
    #region PdmsException Class
    /// <summary>
    /// Use this exception class to intercept errors which are then added to the PDMS Exception manager
    /// </summary>
    /// <remarks>
    /// Using exceptions of this type will allow the PDMS back-end to be kept up-to-date with
    /// errors generated inside DH Extensions. Otherwise exceptions will be added to the DH Extensions
    /// specific exception stack and will then have to be 'moved' before the back-end is again
    /// in the state DL expects.
    /// </remarks>
    public abstract class PdmsException : ApplicationException
    {
        #region Fields
        /// <summary>
        /// This starts as null. CreateException dereferences it, so it throws until a derived class
        /// assigns an instance.
        /// </summary>
        protected static PdmsException internalPdmsException = null;
        #endregion

        /// <summary>
        /// This is the factory that CreateException forwards to. The result wraps the given
        /// message.
        /// </summary>
        protected abstract PdmsException internalCreateException(PdmsMessage message);
        
        /// <summary>
        /// Creates a PdmsException object given the error message
        /// </summary>
        /// <param name="message">Pdms error message for example created by calling PdmsMessage.CreateMessage()</param>
        /// <returns>PdmsException object representing the error</returns>
        public static PdmsException CreateException(PdmsMessage message)
        {
            // The field is dereferenced with no check, so it throws NullReferenceException while
            // unset.
            return internalPdmsException.internalCreateException(message);
        }

        /// <summary>
        /// Returns string identifying the error
        /// </summary>
        /// <returns>string identifying the error</returns>
        public abstract override string ToString();
        
        /// <summary>
        /// Output the message to the current output
        /// </summary>
        /// <remarks>The exception will no longer be accessible after you have output it.....</remarks>
        public abstract void Output();

        /// <summary>
        /// Gives back the message that this exception carries.
        /// </summary>
        public abstract PdmsMessage Error { get; }
    }
    #endregion
}
