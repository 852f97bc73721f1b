using System;

namespace Melnovo.Core.Utilities.Messaging
{
    #region PdmsMessage Class

    /// <summary>
    /// Use the PdmsMessage class to construct Pdms standard format messages and displayed to the user
    /// </summary>
    /// <remarks>
    /// Call output (static Output() or instance Output()) to output the message to the users message bar
    /// You can also use ResetErrorOccurred(), SaveLastError(), GetLastError() and FlushPmlErrors static methods
    /// to administer embedded error logging in DH Extensions applications
    /// </remarks>
    public abstract class PdmsMessage
    {
        #region Fields
        /// <summary>
        /// This single shared instance serves every static method in the class. All of them throw
        /// NullReferenceException while it is still null.
        /// </summary>
        protected static PdmsMessage internalPdmsMessage = null;
        #endregion


        #region Static methods

        /// <summary>
        /// Creates a message object call output methods to output to user
        /// </summary>
        /// <param name="module">Pdms module number</param>
        /// <param name="messagenum">Module defined message number</param>
        /// <returns>Instance of PdmsMessage class, to be output by calling its Output() method</returns>
        public static PdmsMessage CreateMessage(int module, int messagenum)
        {
            // Module and message number pick out the message. Slots are filled afterwards through
            // the Set methods.
            return internalPdmsMessage.internalCreateMessage(module, messagenum);
        }

        /// <summary>
        /// Calls output method on each PdmsMessage object
        /// </summary>
        /// <param name="messages">Array of PdmsMessage objects</param>
        public static void Output(PdmsMessage[] messages)
        {
            // The whole array goes to one implementation call rather than a C# loop, so null or
            // empty input is handled wherever the implementation decides.
            internalPdmsMessage.internalOutput(messages);
        }

        /// <summary>
        /// Static method used to install a delegate to be used to build embedded elements inside
        /// our messages. 
        /// </summary>
        /// <param name="dele">Application implemented method</param>
        public static void AddElementDelegate(MessageConvert dele)
        {
            // The delegate is kept by the shared implementation, so it serves every message and
            // not just one instance.
            internalPdmsMessage.internalAddElementDelegate(dele);
        }

        /// <summary>
        /// Static method used to install a delegate to be used to build embedded attributes inside
        /// our messages. 
        /// </summary>
        /// <param name="dele">Application implemented method</param>
        public static void AddHashDelegate(MessageConvert dele)
        {
            // This works like AddElementDelegate but is kept for attribute slots.
            internalPdmsMessage.internalAddHashDelegate(dele);
        }

        /// <summary>
        /// Clear the global error logging variable
        /// </summary>
        public static void ResetErrorOccurred()
        {
            // This clears state that is global to the shared implementation, not to any single
            // message.
            internalPdmsMessage.internalResetErrorOccurred();
        }

        /// <summary>
        /// Turn on/off error message logging
        /// </summary>
        /// <param name="save">true to turn on logging, false to turn off logging</param>
        public static void SaveLastError(bool save)
        {
            // GetLastError and FlushPmlErrors read what gets stored while this is on.
            internalPdmsMessage.internalSaveLastError(save);
        }
                
        /// <summary>
        /// Returns variable representation of the last error generated since logging has been on
        /// </summary>
        /// <returns>Next error on the stack since logging started</returns>
        public static PdmsMessage GetLastError()
        {
            // Returns the next error on the stack, so repeated calls may give different messages.
            return internalPdmsMessage.internalGetLastError();
        }

        /// <summary>
        /// Flush stack of errors generated since logging started
        /// </summary>
        public static void FlushPmlErrors()
        {
            // Empties the error stack that SaveLastError(true) fills.
            internalPdmsMessage.internalFlushPmlErrors();
        }

        #endregion
        #region Instance methods

        /// <summary>
        /// The protected internal-prefixed members below are the per-operation hooks that the
        /// statics above forward to.
        /// </summary>
        protected abstract PdmsMessage internalCreateMessage(int module, int messagenum);

        protected abstract void internalOutput(PdmsMessage[] messages);
        protected abstract void internalAddElementDelegate(MessageConvert dele);
        protected abstract void internalAddHashDelegate(MessageConvert dele);
        protected abstract void internalResetErrorOccurred();
        protected abstract void internalSaveLastError(bool save);
        protected abstract PdmsMessage internalGetLastError();
        protected abstract void internalFlushPmlErrors();


        /// <summary>
        /// The three output methods show this message; the overload with a string sends it to the
        /// named stream.
        /// </summary>
        public abstract void OutputError();
        public abstract void Output();
        public abstract void Output(String rioStreamManager);
        public abstract String MessageText();

        /// <summary>
        /// These hold the module and message numbers passed to CreateMessage.
        /// </summary>
        public abstract int ModuleNumber
        {
            get;
        }

        public abstract int MessageNumber
        {
            get;
        }

        /// <summary>
        /// Stores an integer value, val, in slot position pos (0-9)
        /// in our message
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <param name="val">Integer value to store</param>
        public abstract void SetInt(int pos, int val);

        /// <summary>
        /// Stores a double value, val, in slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <param name="val">Double value to store</param>
        public abstract void SetDouble(int pos, double val);

        /// <summary>
        /// Stores a String value, val, in slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <param name="val">String value to store</param>
        public abstract void SetName(int pos, Object val);

        /// <summary>
        /// Stores a DBRef element value, ele, in slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <param name="ele">DBRef element value to store</param>
        public abstract void SetElement(int pos, IMessage ele);

        /// <summary>
        /// Stores an attribute value, att, in slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <param name="att">Attribute value to store</param>
        public abstract void SetHash(int pos, IMessage att);

        /// <summary>
        /// Retrieves an integer value, from slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <returns>Integer value retrieved</returns>
        public abstract int GetInt(int pos);

        /// <summary>
        /// Retrieves a double value, from slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <returns>Double value retrieved</returns>
        public abstract double GetDouble(int pos);

        /// <summary>
        /// Retrieves a string value, from slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <returns>String value retrieved</returns>
        public abstract String GetName(int pos);

        /// <summary>
        /// Retrieves a element value, from slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <returns>Element value retrieved</returns>
        public abstract IMessage GetElement(int pos);

        /// <summary>
        /// Retrieves a attribute value from slot position pos (0-9)
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <returns>Attribute value retrieved</returns>
        public abstract IMessage GetHash(int pos);

        /// <summary>
        /// Embed message inside another message
        /// </summary>
        /// <param name="message">Message object to embed</param>
        public abstract void EmbedMessage(PdmsMessage message);

        /// <summary>
        /// Embed message inside another message
        /// </summary>
        /// <param name="messages">Array of message objects to embed</param>
        public abstract void EmbedMessages(PdmsMessage[] messages);

        /// <summary>
        /// Retrieve all of the messages embedded inside this message object
        /// </summary>
        /// <returns>Array of PdmsMessage objects</returns>
        public abstract PdmsMessage[] RetrieveEmbeddedMessages();

        /// <summary>
        /// Reset this message back to it initial empty state
        /// </summary>
        public abstract void Reset();
        #endregion
    }
    #endregion
}
