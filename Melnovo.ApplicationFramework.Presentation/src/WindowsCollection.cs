/*
 * An abstract collection of IWindow objects addressed by string key, implementing the non-generic
 * ICollection with every member left to subclasses.
 */
using System;
using System.Collections;

namespace Melnovo.ApplicationFramework.Presentation
{
	public abstract class WindowsCollection : ICollection
	{
		protected WindowsCollection() {}

		/// <summary>
		/// The indexer is read-only; the only way to change membership declared here is Remove by
		/// key.
		/// </summary>
		public abstract IWindow this[string key] { get; }
		/// <summary>
		/// ContainsKey lets callers test a key before using the indexer.
		/// </summary>
		public abstract bool ContainsKey(string key);
		public abstract IEnumerator GetEnumerator();
		public abstract bool IsSynchronized { get; }
		public abstract void Remove(string key);
		public abstract int Count { get;}
		public abstract void CopyTo(Array array, int index);
		public abstract object SyncRoot { get;}
	}
}
