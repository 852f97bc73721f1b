// Stand-in for the CAD host's message table: a message is a module number, a message number and
// its text; an exception carries one message.
using System;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A host message.
    /// </summary>
    public class HostMessage : PdmsMessage
    {
        private readonly int module;
        private readonly int number;
        private readonly string text;

        /// <summary>
        /// A message with its text.
        /// </summary>
        public HostMessage(int module, int number, string text)
        {
            this.module = module;
            this.number = number;
            this.text = text;
        }

        internal static void Register()
        {
            internalPdmsMessage = new HostMessage(0, 0, "");
            HostException.Register();
        }

        /// <summary>
        /// Throws a PdmsException that carries a new message.
        /// </summary>
        public static PdmsException Error(int module, int number, string text)
        {
            return PdmsException.CreateException(new HostMessage(module, number, text));
        }

        public override int ModuleNumber
        {
            get { return module; }
        }

        public override int MessageNumber
        {
            get { return number; }
        }

        public override string MessageText()
        {
            return text;
        }

        public override void OutputError()
        {
            Console.Error.WriteLine("(" + module + "," + number + ") " + MessageText());
        }

        public override string ToString()
        {
            return MessageText();
        }

        /// <summary>
        /// These members throw NotSupportedException in this stub, while the host's message carries
        /// them out.
        /// </summary>
        protected override PdmsMessage internalCreateMessage(int module, int messagenum) { throw new NotSupportedException(); }
        protected override void internalOutput(PdmsMessage[] messages) { throw new NotSupportedException(); }
        protected override void internalAddElementDelegate(MessageConvert dele) { throw new NotSupportedException(); }
        protected override void internalAddHashDelegate(MessageConvert dele) { throw new NotSupportedException(); }
        protected override void internalResetErrorOccurred() { throw new NotSupportedException(); }
        protected override void internalSaveLastError(bool save) { throw new NotSupportedException(); }
        protected override PdmsMessage internalGetLastError() { throw new NotSupportedException(); }
        protected override void internalFlushPmlErrors() { throw new NotSupportedException(); }
        public override void Output() { throw new NotSupportedException(); }
        public override void Output(string rioStreamManager) { throw new NotSupportedException(); }
        public override void SetInt(int pos, int val) { throw new NotSupportedException(); }
        public override void SetDouble(int pos, double val) { throw new NotSupportedException(); }
        public override void SetName(int pos, object val) { throw new NotSupportedException(); }
        public override void SetElement(int pos, IMessage ele) { throw new NotSupportedException(); }
        public override void SetHash(int pos, IMessage att) { throw new NotSupportedException(); }
        public override int GetInt(int pos) { throw new NotSupportedException(); }
        public override double GetDouble(int pos) { throw new NotSupportedException(); }
        public override string GetName(int pos) { throw new NotSupportedException(); }
        public override IMessage GetElement(int pos) { throw new NotSupportedException(); }
        public override IMessage GetHash(int pos) { throw new NotSupportedException(); }
        public override void EmbedMessage(PdmsMessage message) { throw new NotSupportedException(); }
        public override void EmbedMessages(PdmsMessage[] messages) { throw new NotSupportedException(); }
        public override PdmsMessage[] RetrieveEmbeddedMessages() { throw new NotSupportedException(); }
        public override void Reset() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A host error: a PdmsException that carries its message.
    /// </summary>
    public class HostException : PdmsException
    {
        private readonly PdmsMessage error;

        private HostException(PdmsMessage error)
        {
            this.error = error;
        }

        internal static void Register()
        {
            internalPdmsException = new HostException(null);
        }

        protected override PdmsException internalCreateException(PdmsMessage message)
        {
            return new HostException(message);
        }

        public override PdmsMessage Error
        {
            get { return error; }
        }

        public override string Message
        {
            get { return error.MessageText(); }
        }

        public override string ToString()
        {
            return "(" + error.ModuleNumber + "," + error.MessageNumber + ") " + error.MessageText();
        }

        public override void Output() { throw new NotSupportedException(); }
    }
}
