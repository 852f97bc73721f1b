/*
 * Abstract read-only collection of settings groups, looked up by group name and usable as a
 * non-generic ICollection for enumeration and copying.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;

namespace Melnovo.ApplicationFramework
{
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    public abstract class SettingsGroupsCollection : ICollection
    {
        #region IList Members
        public abstract IEnumerator GetEnumerator();


        #endregion
       
        #region IList Members
        /// <summary>
        /// Only lookup by name is offered, with no positional indexer.
        /// </summary>
        public abstract SettingsGroup this [string groupName]{ get; }

        #endregion


        #region ICollection Members

        public abstract bool IsSynchronized
        {
            get;
        
        }

        public abstract int Count
        {
            get; 
        }

        public abstract void CopyTo(Array array, int index);

        public abstract object SyncRoot
        {
            get;
        }


        #endregion
    }


}
