using Melnovo.Core.Geometry;

namespace Melnovo.Core.Database
{
    /// <summary>
    /// Abstract class defining the DbPostElementChange interface.
    /// </summary>
    /// <remarks>
    /// The methods defined here provide access to the functions
    /// in boundary layer for notifying your code when a change
    /// has been made to the design database by other programs.
    /// </remarks>
    public abstract class DbPostElementChange
    {
        /// <summary>
        /// Every static Add method forwards to this instance, which must be set first or the call
        /// throws NullReferenceException.
        /// </summary>
        protected static DbPostElementChange internalAbstractClass;

        public static void AddPostCreateElement(DbElementType type, PostCreateDelegate plug)
        {
            internalAbstractClass.internalAddPostCreateElement(type, plug);
        }

        public static void AddPostCopyElement(DbElementType type, PostCopyDelegate plug)
        {
            internalAbstractClass.internalAddPostCopyElement(type, plug);
        }

        /// <summary>
        /// Registers a handler that runs only for deletions of the given element type.
        /// </summary>
        public static void AddPreDeleteElement(DbElementType type, PreDeleteDelegate plug)
        {
            internalAbstractClass.internalAddPreDeleteElement(type, plug);
        }

        /// <summary>
        /// Registers a handler with no type filter, so it covers deletions of elements of any type.
        /// </summary>
        public static void AddPreDeleteElement(PreDeleteDelegate plug)
        {
            internalAbstractClass.internalAddPreDeleteElement(plug);
        }

        public static void AddPostMoveElement(DbElementType type, PostMoveDelegate plug)
        {
            internalAbstractClass.internalAddPostMoveElement(type, plug);
        }

        /// <summary>
        /// The handler runs after the change and gets only the element and the attribute. Read the
        /// current value from the element itself.
        /// </summary>
        public static void AddPostAttributeChange(DbAttribute att, PostAttributeChangeDelegate plug)
        {
            internalAbstractClass.internalAddPostAttributeChange(att, plug);
        }

        public static void AddPostRefAttributeChange(DbAttribute att, PostRefAttributeChangeDelegate plug)
        {
            internalAbstractClass.internalAddPostRefAttributeChange(att, plug);
        }

        public static void AddPostRefListAttributeChange(DbAttribute att, PostRefListAttributeChangeDelegate plug)
        {
            internalAbstractClass.internalAddPostRefListAttributeChange(att, plug);
        }

        // Define the delegates.


        /// <summary>
        /// Called after an attribute has been changed.
        /// </summary>
        public delegate void PostAttributeChangeDelegate(DbElement ele, DbAttribute att);

		/// <summary>
		/// Called after an element has been copied.
		/// </summary>
        public delegate void PostCopyDelegate(DbElement ele, DbElement sourceEle);

        /// <summary>
        /// Called after an element has been created.
        /// </summary>
        public delegate void PostCreateDelegate(DbElement ele);

        /// <summary>
        /// Called after an element has been moved.
        /// </summary>
        public delegate void PostMoveDelegate(DbElement ele, DbElement oldOwner, int oldpos);

        /// <summary>
        /// Called after an element reference attribute has been changed.
        /// </summary>
        public delegate void PostRefAttributeChangeDelegate(DbElement ele,
                                                            DbAttribute att,
                                                            DbElement oldval);

        /// <summary>
        /// Called after an element reference list attribute has been changed.
        /// </summary>
        public delegate void PostRefListAttributeChangeDelegate(DbElement ele,
                                                                DbAttribute att,
                                                                DbElement[] newval);

        /// <summary>
        /// Called immediately before an element has been deleted.
        /// </summary>
        public delegate void PreDeleteDelegate(DbElement ele);



        // Internals
        protected abstract void internalAddPostCreateElement(DbElementType type, PostCreateDelegate plug);
        protected abstract void internalAddPostCopyElement(DbElementType type, PostCopyDelegate plug);
        protected abstract void internalAddPreDeleteElement(DbElementType type, PreDeleteDelegate plug);
        protected abstract void internalAddPreDeleteElement(PreDeleteDelegate plug);
        protected abstract void internalAddPostMoveElement(DbElementType type, PostMoveDelegate plug);
        protected abstract void internalAddPostAttributeChange(DbAttribute att, PostAttributeChangeDelegate plug);
        protected abstract void internalAddPostRefAttributeChange(DbAttribute att, PostRefAttributeChangeDelegate plug);
        protected abstract void internalAddPostRefListAttributeChange(DbAttribute att, PostRefListAttributeChangeDelegate plug);
    }
}
