/*
 * Abstract named group of settings tied to a directory. Values are accessed by string key, can be
 * loaded, reloaded and saved, and can be cleared or removed one at a time. The group also supports
 * non-generic collection enumeration and copying.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;

namespace Melnovo.ApplicationFramework
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class SettingsGroup : ICollection
    {
        #region Public Methods

        public abstract string Name{ get; }

        public abstract string Directory{ get;  }
	
        /// <summary>
        /// Settable, so subclasses decide whether this blocks writes or saves.
        /// </summary>
        public abstract bool ReadOnly { get; set;}

        public abstract void LoadSettings();
        /// <summary>
        /// The flag distinguishes a forced reload from an initial load. Its exact effect belongs to
        /// the subclass.
        /// </summary>
        public abstract void LoadSettings(bool reload);

        public abstract void SaveSettings();

        #endregion

        /// <summary>
        /// Values are untyped, so callers must cast what they read.
        /// </summary>
        public abstract object this[string key]
        {
            get; set;
        }

        public abstract void Clear();
        public abstract void Remove(string key);

        #region IEnumerable Members

        public abstract IEnumerator GetEnumerator();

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

        /// <summary>
        /// An object-keyed overload alongside the string-keyed Remove, matching non-generic
        /// collection usage.
        /// </summary>
        public abstract void Remove(object key);
    }
}
