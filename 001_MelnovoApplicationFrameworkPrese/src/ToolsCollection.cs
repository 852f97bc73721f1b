using System;
using System.Collections;

namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// The tools of a menu, gallery, tab group or toolbar. Enumeration yields object, so callers
    /// cast each item to the tool type they expect.
    /// </summary>
    public abstract class ToolsCollection : ICollection
    {
        public abstract IEnumerator GetEnumerator();
        public abstract bool IsSynchronized { get; }
        public abstract int Count { get; }
        public abstract void CopyTo(Array array, int index);
        public abstract object SyncRoot { get; }
    }
}
