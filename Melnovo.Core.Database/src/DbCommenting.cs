using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database
{
    /// <summary>
    /// Reply or other commenting API
    /// </summary>
    public abstract class DbCommenting
    {
        /// <summary>
        /// Return all the posts within the specified db element
        /// </summary>
        /// <param name="ce">Root element</param>
        /// <returns>Posts</returns>
        public DbElement[] GetAllPosts(DbElement ce)
        {
            // Only direct members of type CMTPOS are returned; posts nested deeper below the
            // element are not searched.
            return ce.Members(DbElementTypeInstance.CMTPOS);
        }
        
        /// <summary>
        /// Return all the threads within the specified db element
        /// </summary>
        /// <param name="ce">Root element</param>
        /// <returns>Threads</returns>
        public DbElement[] GetAllThreads(DbElement ce)
        {
            DbQualifier q = new DbQualifier();
            q.Add(DbAttributeInstance.CELREF);

            DbElement[] array = new DbElement[0];
            // Threads are found through back references qualified by CELREF: each referring
            // element's owner is taken and kept only if it is a CMTTHR. When the lookup fails, the
            // empty starting array is returned.
            if (ce.GetValidRefArray(DbAttributeInstance.BACKRE, q, ref array))
                return array.Select(z => z.Owner).Where(x => x.GetElementType() == DbElementTypeInstance.CMTTHR).ToArray();
            else
                return array;
        }

        /// <summary>
        /// Return all the threads within the specified db elements
        /// </summary>
        /// <param name="list">Element root array</param>
        /// <returns>Threads</returns>
        public DbElement[] GetAllThreads(DbElement[] list)
        {
            List<DbElement> threads = new List<DbElement>();
            // Results are concatenated in input order with no de-duplication, so a thread linked
            // to two listed elements appears twice.
            foreach (var ce in list)
            {
                threads.AddRange(GetAllThreads(ce));
            }

            return threads.ToArray();
        }

        public abstract DbElement CreateNewThread();
        public abstract DbElement CreateNewPost(DbElement threadElement);

        public abstract DbElement CreateAttachment(DbElement postElement);
        public abstract DbElement CreateCapture(DbElement postElement);

        /// <summary>
        /// Attach and detach report success as a bool; on false, LastError holds the message for
        /// the failed call.
        /// </summary>
        public abstract bool AttachThread(DbElement anElement, DbElement threadElement);
        public abstract bool DetachThread(DbElement anElement, DbElement threadElement);

        public abstract PdmsMessage LastError { get; }
    }
}
