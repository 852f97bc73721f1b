/*
 * Operations for tracking a current and a selected collection, adding named collections and
 * elements by key, looking up a key's name and path, and assigning a delegate.
 */
using System;
using System.Collections.Generic;
using Melnovo.Core.Database;

namespace Melnovo.Pdms.Shared.Search
{
    public interface ICollectionsManager
    {
        event EventHandler CurrentCollectionChanged;
        string CurrentCollection { get; set; }
        string SelectedCollection { get; set; }
        ICollectionsManager Current { set; }
        string AddCollection(string name);
        void AddElements(string key, List<DbElement> elems); 
        string GetName(string key);
        string GetPath(string key);
        bool IsValid();
    }
}
