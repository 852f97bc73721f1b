using System;

namespace Melnovo.Core.Database
{

	/// <summary>
	/// This object contains everything about recent work retrieved from the multiworkspace database.
	/// </summary>
	/// <remarks>
	/// This object holds a Db object, a reference to a list of changes, and the previous
	/// and new session numbers.
	/// </remarks>
    public class DbGetWorkChangesEventArgs : EventArgs
    {
        /// <summary>
        /// All values are stored exactly as passed, with no validation.
        /// </summary>
        public DbGetWorkChangesEventArgs(Db db, DbRawChanges changeList, int previousSession, int newSession)
        {
            _db = db;
            _changeList = changeList;
            _previousSession = previousSession;
            _newSession = newSession;
        }

        public DbRawChanges ChangeList
        {
            get
            {
                return _changeList;
            }
        }

        public Db DB
        {
            get
            {
                return _db;
            }
        }

        public int NewSessionNumber
        {
            get
            {
                return _newSession;
            }
        }

        public int PreviousSessionNumber
        {
            get
            {
                return _previousSession;
            }
        }
 
        private Db _db;
        private DbRawChanges _changeList;
        private int _previousSession;
        private int _newSession;
        
    }
}
