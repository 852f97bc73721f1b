using System;

namespace Melnovo.Core.Utilities.Messaging
{
    /// <summary>
    /// Builds an embedded object for slot position pos of a message
    /// </summary>
    /// <param name="pos">Integer message slot 0-9</param>
    /// <param name="msg">Message holding the slot</param>
    /// <returns>Object representing the slot value</returns>
    public delegate IMessage MessageConvert(int pos, PdmsMessage msg);
}
