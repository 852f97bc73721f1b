// Stand-in for the CAD host's commenting service: threads (CMTTHR) in the communications
// database, their posts (CMTPOS), and posts that tie a thread to an element through CELREF.
using System;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// The host's commenting service.
    /// </summary>
    public class HostCommenting : DbCommenting
    {
        private PdmsMessage lastError;

        /// <summary>
        /// A new thread at the end of the communications world.
        /// </summary>
        public override DbElement CreateNewThread()
        {
            return MDB.CurrentMDB.GetFirstWorld(DbType.Communications).CreateLast(DbElementTypeInstance.CMTTHR);
        }

        public override DbElement CreateNewPost(DbElement threadElement)
        {
            return threadElement.CreateLast(DbElementTypeInstance.CMTPOS);
        }

        /// <summary>
        /// Adds a post to the thread that refers to the element.
        /// </summary>
        public override bool AttachThread(DbElement anElement, DbElement threadElement)
        {
            if (!anElement.IsValid || !threadElement.IsValid || threadElement.GetElementType() != DbElementTypeInstance.CMTTHR)
            {
                lastError = new HostMessage(2, HostDatabase.InvalidElement, "Cannot attach " + threadElement + " to " + anElement + ".");
                return false;
            }
            CreateNewPost(threadElement).SetAttribute(DbAttributeInstance.CELREF, anElement);
            return true;
        }

        /// <summary>
        /// Deletes the thread's posts that refer to the element.
        /// </summary>
        public override bool DetachThread(DbElement anElement, DbElement threadElement)
        {
            DbElement[] links = threadElement.IsValid ? GetAllPosts(threadElement).Where(p => p.GetElement(DbAttributeInstance.CELREF) == anElement).ToArray() : new DbElement[0];
            if (links.Length == 0)
            {
                lastError = new HostMessage(2, HostDatabase.NotFound, threadElement + " is not attached to " + anElement + ".");
                return false;
            }
            foreach (DbElement link in links)
            {
                link.Delete();
            }
            return true;
        }

        public override PdmsMessage LastError
        {
            get { return lastError; }
        }

        public override DbElement CreateAttachment(DbElement postElement) { throw new NotSupportedException(); }
        public override DbElement CreateCapture(DbElement postElement) { throw new NotSupportedException(); }
    }
}
