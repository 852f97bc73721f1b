/*
 * Keeps process-wide static lists of callback delegates for database-file changes, local changes,
 * commits, claims, releases, cache clearing, user-change handling and UDA rebuilds. Each Add
 * method appends its delegate to exactly one protected ArrayList, so a derived class can read and
 * invoke them. The class offers no way to remove a handler. The operation enum passed to several
 * handler types names the database action involved.
 */
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database
{
    public class DbEvents
    {
        public delegate void ChangeEventHandler(DbRawChanges changes, DbEvents.operation op);
        /// <summary>
        /// Unlike ChangeEventHandler this returns a bool. It is the type stored by
        /// AddDBFileChangesAllowed.
        /// </summary>
        public delegate bool BoolChangeEventHandler(DbRawChanges changes, DbEvents.operation op);
        public delegate void FailureEventHandler(DbRawChanges changes, PdmsMessage[] msgs, DbEvents.operation op);
        public delegate void SimpleEventHandler();
        public delegate void ClaimEventHandler(DbElement[] eles);
        public delegate void CommitEventHandler(DbEvents.operation op);
        public delegate void UserChangesEventHandler(DbUserChanges changes);

        /// <summary>
        /// Passed as the op argument of the change, failure and commit handlers.
        /// </summary>
        public enum operation
        {
            op_savework,
            op_flush,
            op_refresh,
            op_drop,
            op_getwork,
            op_undo,
            op_redo,
            op_quit,
            op_setmark
        }

        public static void AddDBFileChangingEventHandler(ChangeEventHandler h)
        {
            // ArrayList.Add does no duplicate or null check, so registering the same handler twice
            // stores it twice, and a null is stored as well.
            _preDBFileChanges.Add(h);
        }

        public static void AddDBFileChangedEventHandler(ChangeEventHandler h)
        {
            _postDBFileChanges.Add(h);
        }

        public static void AddDBFileChangesAllowed(BoolChangeEventHandler h)
        {
            _dbFileChangesAllowed.Add(h);
        }


        public static void AddFailedEventHandler(FailureEventHandler h)
        {
            _postDBFileFailedAction.Add(h);
        }

        /// <summary>
        /// SimpleEventHandler is shared by two lists, this one and _udaRebuild, so the same method
        /// can be registered for either.
        /// </summary>
        public static void AddClearCacheEventHandler(SimpleEventHandler h)
        {
            _clearCaches.Add(h);
        }

        public static void AddLocalChangingEventHandler(ChangeEventHandler h)
        {
            _preLocalChanges.Add(h);
        }
        public static void AddLocalChangedEventHandler(ChangeEventHandler h)
        {
            _postLocalChanges.Add(h);
        }
        public static void AddCommitPendingEventHandler(CommitEventHandler h)
        {
            _commitPending.Add(h);
        }
        /// <summary>
        /// Release and claim handlers share one signature and receive the affected elements as an
        /// array.
        /// </summary>
        public static void AddReleasedEventHandler(ClaimEventHandler h)
        {
            _postRelease.Add(h);
        }
        public static void AddClaimedEventHandler(ClaimEventHandler h)
        {
            _postClaim.Add(h);
        }
        public static void AddHandleUserChanges(UserChangesEventHandler h)
        {
            _handleUserChanges.Add(h);
        }
        public static void AddUdaRebuildHandler(SimpleEventHandler h)
        {
            _udaRebuild.Add(h);
        }

        /// <summary>
        /// The lists are untyped, so any reader must cast each item back to the delegate type its
        /// Add method accepts, for example BoolChangeEventHandler for _dbFileChangesAllowed.
        /// </summary>
        protected static System.Collections.ArrayList _preDBFileChanges = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _postDBFileChanges = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _dbFileChangesAllowed = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _postDBFileFailedAction = new System.Collections.ArrayList();

        protected static System.Collections.ArrayList _preLocalChanges = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _postLocalChanges = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _postRelease = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _postClaim = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _commitPending = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _handleUserChanges = new System.Collections.ArrayList();

        protected static System.Collections.ArrayList _clearCaches = new System.Collections.ArrayList();
        protected static System.Collections.ArrayList _udaRebuild = new System.Collections.ArrayList();
    }
}
