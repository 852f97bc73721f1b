namespace Melnovo.Core.Utilities.Messaging
{
    /// <summary>
    /// Implemented by objects that can be embedded in a slot of a PdmsMessage
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Passes this object into slot position pos of the given message
        /// </summary>
        /// <param name="pos">Integer message slot 0-9</param>
        /// <param name="message">Message receiving the object</param>
        void PassObjectToCPP(int pos, PdmsMessage message);
    }
}
