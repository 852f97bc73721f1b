// Stand-in for the CAD host's database events: it calls the handlers that DbEvents keeps when the
// MDB saves its work, and lists the changes that the save writes.
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Database;

namespace CadHost
{
    /// <summary>
    /// Calls the database-file handlers registered through DbEvents.
    /// </summary>
    internal class HostEvents : DbEvents
    {
        /// <summary>
        /// Asks every DBFileChangesAllowed handler, then tells the DBFileChanging handlers; false
        /// when a handler refuses the changes.
        /// </summary>
        internal static bool Changing(DbRawChanges changes, operation op)
        {
            if (_dbFileChangesAllowed.Cast<BoolChangeEventHandler>().ToList().Any(allowed => !allowed(changes, op)))
            {
                return false;
            }
            foreach (ChangeEventHandler handler in _preDBFileChanges.Cast<ChangeEventHandler>().ToList())
            {
                handler(changes, op);
            }
            return true;
        }

        /// <summary>
        /// Tells the DBFileChanged handlers.
        /// </summary>
        internal static void Changed(DbRawChanges changes, operation op)
        {
            foreach (ChangeEventHandler handler in _postDBFileChanges.Cast<ChangeEventHandler>().ToList())
            {
                handler(changes, op);
            }
        }
    }

    /// <summary>
    /// The elements created, modified and deleted by one change of the database files.
    /// </summary>
    public class HostRawChanges : DbRawChanges
    {
        private readonly List<HostElement> created;
        private readonly List<HostElement> modified;
        private readonly List<HostElement> deleted;
        private int nextCreation;
        private int nextModification;
        private int nextDeletion;

        internal HostRawChanges(IEnumerable<HostElement> created, IEnumerable<HostElement> modified, IEnumerable<HostElement> deleted)
        {
            this.created = created.ToList();
            this.modified = modified.ToList();
            this.deleted = deleted.ToList();
        }

        public override bool isModified(DbElement element)
        {
            return modified.Contains(element);
        }

        public override bool isDeleted(DbElement element)
        {
            return deleted.Contains(element);
        }

        /// <summary>
        /// True for a created element whose owner was there before.
        /// </summary>
        public override bool isTopLevelCreate(DbElement element)
        {
            return created.Contains(element) && !created.Contains(element.Owner);
        }

        /// <summary>
        /// True for a deleted element whose owner stays.
        /// </summary>
        public override bool isTopLevelDelete(DbElement element)
        {
            return deleted.Contains(element) && !deleted.Contains(element.Owner);
        }

        public override void Reset()
        {
            nextCreation = nextModification = nextDeletion = 0;
        }

        public override DbElement NextModification()
        {
            return nextModification < modified.Count ? modified[nextModification++] : null;
        }

        public override DbElement NextDeletion()
        {
            return nextDeletion < deleted.Count ? deleted[nextDeletion++] : null;
        }

        public override DbElement NextCreation()
        {
            return nextCreation < created.Count ? created[nextCreation++] : null;
        }
    }
}
