/*
 * Process-wide singleton that forwards every collection operation to a delegate manager assigned
 * through Current. When no delegate is set, it returns empty strings or false and does nothing
 * else. Assigning Current unhooks the previous delegate's CurrentCollectionChanged event and hooks
 * the new one. Subscribers to the singleton therefore keep receiving changes from whichever
 * delegate is active. The singleton must be given a delegate before any of its results mean
 * anything.
 */
using System;
using System.Collections.Generic;
using Melnovo.Core.Database;

namespace Melnovo.Pdms.Shared.Search
{
    public class CollectionsManager : ICollectionsManager
    {
        #region Singleton
        private static ICollectionsManager instance;

        private CollectionsManager()
        {
        }

        public static ICollectionsManager Instance
        {
            get
            {
                // The instance is created lazily on the first read, with no locking.
                if (instance == null)
                {
                    instance = new CollectionsManager();
                }
                return instance;
            }
        }
        #endregion
        #region ICollectionsManager Members

        /// <summary>
        /// The delegate that receives every forwarded call; it stays null until Current is given a
        /// suitable value.
        /// </summary>
        ICollectionsManager current;
        public ICollectionsManager Current
        {
            set
            {
                if (current != null)
                    current.CurrentCollectionChanged -= new EventHandler(current_CurrentCollectionChanged);
                current = null;
                // Any CollectionsManager is rejected, so assigning the singleton to itself leaves
                // it with no delegate instead of having it forward calls to itself.
                if (value != null && value.GetType() != typeof(CollectionsManager))
                    current = value;
                if (current != null)
                    current.CurrentCollectionChanged += new EventHandler(current_CurrentCollectionChanged);
            }
        }

        /// <summary>
        /// Re-raises the delegate's event from the singleton and passes the delegate's sender
        /// through unchanged.
        /// </summary>
        void current_CurrentCollectionChanged(object sender, EventArgs e)
        {
            if (CurrentCollectionChanged != null)
                CurrentCollectionChanged(sender, e);
        }
        public event EventHandler CurrentCollectionChanged = null;

        public string CurrentCollection
        {
            get
            {
                if (current != null)
                    return current.CurrentCollection;
                return string.Empty;
            }
            set
            {
                if (current != null)
                    current.CurrentCollection = value;
            }
        }

        public string SelectedCollection
        {
            get
            {
                if (current != null)
                    return current.SelectedCollection;
                return string.Empty;
            }
            set
            {
                if (current != null)
                    current.SelectedCollection = value;
            }
        }

        /// <summary>
        /// Without a delegate, nothing is added and an empty key is returned.
        /// </summary>
        public string AddCollection(string name)
        {
            if (current != null)
                return current.AddCollection(name);
            return string.Empty;
        }

        public void AddElements(string key, List<DbElement> elems)
        {
            if (current != null)
                current.AddElements(key,elems);
        }

        public string GetName(string key)
        {
            if (current != null)
                return current.GetName(key);
            return string.Empty;
        }

        public string GetPath(string key)
        {
            if (current != null)
                return current.GetPath(key);
            return string.Empty;
        }

        /// <summary>
        /// With no delegate set, the manager always reports itself as not valid.
        /// </summary>
        public bool IsValid()
        {
            if (current != null)
                return current.IsValid();
            return false;
        }
        #endregion
    }
}
