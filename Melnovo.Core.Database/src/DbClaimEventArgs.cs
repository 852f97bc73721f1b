/*
 * Event data that carries the DbElement given at construction and exposes it read-only.
 */
namespace Melnovo.Core.Database
{
	using System;

	public class DbClaimEventArgs : EventArgs
	{
		private DbElement _element;
		public DbClaimEventArgs(DbElement element)
		{
			_element = element;
		}

		public DbElement Element
		{
			get{ return _element; }
		}
	}
}
