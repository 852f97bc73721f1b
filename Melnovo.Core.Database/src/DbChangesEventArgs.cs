/*
 * Event data that carries the DbUserChanges given at construction and exposes it read-only.
 */
namespace Melnovo.Core.Database
{
	using System;

	public class DbChangesEventArgs : EventArgs
	{
		private DbUserChanges _changeList;
		public DbChangesEventArgs(DbUserChanges changeList)
		{
			_changeList = changeList;
		}

		public DbUserChanges ChangeList
		{
			get{ return _changeList; }
		}
	}
}
