/*
 * Abstract read-only collection of add-ins, indexed by position or by name. It implements the
 * non-generic ICollection so it can be enumerated and copied into arrays.
 */
using System;
using System.Collections.Generic;
using System.Collections;


namespace Melnovo.ApplicationFramework
{
    public abstract class AddinsCollection : ICollection
    {
        #region IList Members

        /// <summary>
        /// The enumerator is non-generic, so items come back typed as object.
        /// </summary>
        public abstract System.Collections.IEnumerator GetEnumerator();

        
        #endregion

     

         #region IList Members
        public abstract Addin this[int index]
        {
            get;
        }

        /// <summary>
        /// What happens for an unknown name is left to the subclass.
        /// </summary>
        public abstract Addin this[string name]
        {
            get;
        }
 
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
