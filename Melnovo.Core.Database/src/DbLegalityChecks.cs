using System;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database
{
	/// <summary>
	/// Abstract class defining the DbLegalityChecks interface.
	/// </summary>
	/// <remarks>
	/// The methods defined here provide access to .NET event handler based
	/// legality checks. For example, this allows you to check an attribute
	/// being set against any rule you can invent, not just the range checks
	/// in the named attribute documentation file. Since you are writing .NET
	/// methods, all the PDMS database functionality is available to you from
	/// your own code.
	/// </remarks>
    public abstract class DbLegalityChecks
    {
        /// <summary>
        /// Each static Add method forwards to this instance, which must be set first or the call
        /// throws NullReferenceException.
        /// </summary>
        protected static DbLegalityChecks internalAbstractClass;

        /// <summary>
        /// The check is registered per element type, so it runs only for creates of that type.
        /// </summary>
        public static void AddCreateElementAllowed(DbElementType type, CreateDelegate plug)
        {
            internalAbstractClass.internalAddCreateElementAllowed(type, plug);
        }

        public static void AddDeleteElementAllowed(DbElementType type, DeleteDelegate plug)
        {
            internalAbstractClass.internalAddDeleteElementAllowed(type, plug);
        }

        public static void AddMoveElementAllowed(DbElementType type, MoveDelegate plug)
        {
            internalAbstractClass.internalAddMoveElementAllowed(type, plug);
        }

        public static void AddCopyElementAllowed(DbElementType type, CopyDelegate plug)
        {
            internalAbstractClass.internalAddCopyElementAllowed(type, plug);
        }

        /// <summary>
        /// The check is registered per attribute. Pick the overload whose delegate value type
        /// matches the attribute's type.
        /// </summary>
        public static void AddIntAttributeAllowed(DbAttribute att, IntAttributeDelegate plug)
        {
            internalAbstractClass.internalAddIntAttributeAllowed(att, plug);
        }

        public static void AddIntArrayAttributeAllowed(DbAttribute att, IntArrayAttributeDelegate plug)
        {
            internalAbstractClass.internalAddIntArrayAttributeAllowed(att, plug);
        }

        public static void AddDoubleAttributeAllowed(DbAttribute att, DoubleAttributeDelegate plug)
        {
            internalAbstractClass.internalAddDoubleAttributeAllowed(att, plug);
        }

        public static void AddDoubleArrayAttributeAllowed(DbAttribute att, DoubleArrayAttributeDelegate plug)
        {
            internalAbstractClass.internalAddDoubleArrayAttributeAllowed(att, plug);
        }

        public static void AddBoolAttributeAllowed(DbAttribute att, BoolAttributeDelegate plug)
        {
            internalAbstractClass.internalAddBoolAttributeAllowed(att, plug);
        }

        public static void AddStringAttributeAllowed(DbAttribute att, StringAttributeDelegate plug)
        {
            internalAbstractClass.internalAddStringAttributeAllowed(att, plug);
        }

        public static void AddRefAttributeAllowed(DbAttribute att, RefAttributeDelegate plug)
        {
            internalAbstractClass.internalAddRefAttributeAllowed(att, plug);
        }

        public static void AddRefArrayAttributeAllowed(DbAttribute att, RefArrayAttributeDelegate plug)
        {
            internalAbstractClass.internalAddRefArrayAttributeAllowed(att, plug);
        }



        // Define the delegates.

        /// <summary>
        /// Delegate method called to check setting an existing element's boolean attribute.
        /// </summary>
        /// <param name="ele">The element to be modified.</param>
        /// <param name="att">The attribute to be modified.</param>
        /// <param name="newval">The new value for the attribute, if the operation succeeds.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage BoolAttributeDelegate(DbElement ele, DbAttribute att, bool newval);

        /// <summary>
        /// Delegate method called to check copying an element.
        /// </summary>
        /// <param name="toEle">The new copy location.</param>
        /// <param name="fromEle">The element to be copied.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage CopyDelegate(DbElement toEle, DbElement fromEle);

        /// <summary>
        /// Delegate method called to check creating a new element.
        /// </summary>
        /// <param name="owner">The new owner of the new member. Check the toNew property of the parent DbElement to decide if the operation is legal.</param>
        /// <param name="type">The type to create.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage CreateDelegate(DbElement owner, DbElementType type);

        /// <summary>
        /// Delegate method called to check deleting an element.
        /// </summary>
        /// <param name="ele">The element to be deleted.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage DeleteDelegate(DbElement ele);

        /// <summary>
        /// Delegate method called to check setting an existing element's array of doubles attribute.
        /// </summary>
        /// <param name="ele">The element to be modified.</param>
        /// <param name="att">The attribute to be modified.</param>
        /// <param name="newval">The new value for the attribute, if the operation succeeds.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage DoubleArrayAttributeDelegate(DbElement ele, DbAttribute att, double[] newval);

        /// <summary>
        /// Delegate method called to check setting an existing element's double attribute.
        /// </summary>
        /// <param name="ele">The element to be modified.</param>
        /// <param name="att">The attribute to be modified.</param>
        /// <param name="newval">The new value for the attribute, if the operation succeeds.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage DoubleAttributeDelegate(DbElement ele, DbAttribute att, double newval);

        /// <summary>
        /// Delegate method called to check setting an existing element's integer array attribute.
        /// </summary>
        /// <param name="ele">The element to be modified.</param>
        /// <param name="att">The attribute to be modified.</param>
        /// <param name="newval">The new value for the attribute, if the operation succeeds.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage IntArrayAttributeDelegate(DbElement ele, DbAttribute att, int[] newval);

        /// <summary>
        /// Delegate method called to check setting an existing element's integer attribute.
        /// </summary>
        /// <param name="ele">The element to be modified.</param>
        /// <param name="att">The attribute to be modified.</param>
        /// <param name="newval">The new value for the attribute, if the operation succeeds.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage IntAttributeDelegate(DbElement ele, DbAttribute att, int newval);

        /// <summary>
        /// Delegate method called to check moving an element.
        /// </summary>
        /// <param name="ele">The element to be moved.</param>
        /// <param name="newOwner">The new owner of the element. Check the toNew property of the new owner DbElement to decide if the operation is legal.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage MoveDelegate(DbElement ele, DbElement newOwner);

        /// <summary>
        /// Delegate method called to check setting an existing element's array of element references attribute.
        /// </summary>
        /// <param name="ele">The element to be modified.</param>
        /// <param name="att">The attribute to be modified.</param>
        /// <param name="newval">The new value for the attribute, if the operation succeeds.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage RefArrayAttributeDelegate(DbElement ele, DbAttribute att, DbElement[] newval);

        /// <summary>
        /// Delegate method called to check setting an existing element's element reference attribute.
        /// </summary>
        /// <param name="ele">The element to be modified.</param>
        /// <param name="att">The attribute to be modified.</param>
        /// <param name="newval">The new value for the attribute, if the operation succeeds.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage RefAttributeDelegate(DbElement ele, DbAttribute att, DbElement newval);

        /// <summary>
        /// Delegate method called to check setting an existing element's string attribute.
        /// </summary>
        /// <param name="ele">The element to be modified.</param>
        /// <param name="att">The attribute to be modified.</param>
        /// <param name="newval">The new value for the attribute, if the operation succeeds.</param>
        /// <returns>The returned value is converted into an InfoMsg if the returned value is not null.
        /// Otherwise, the operation continues.</returns>
        public delegate PdmsMessage StringAttributeDelegate(DbElement ele, DbAttribute att, string newval);


        // Internals

        protected abstract void internalAddCreateElementAllowed(DbElementType type, CreateDelegate plug);
        protected abstract void internalAddDeleteElementAllowed(DbElementType type, DeleteDelegate plug);
        protected abstract void internalAddMoveElementAllowed(DbElementType type, MoveDelegate plug);
        protected abstract void internalAddCopyElementAllowed(DbElementType type, CopyDelegate plug);
        protected abstract void internalAddIntAttributeAllowed(DbAttribute att, IntAttributeDelegate plug);
        protected abstract void internalAddIntArrayAttributeAllowed(DbAttribute att, IntArrayAttributeDelegate plug);
        protected abstract void internalAddDoubleAttributeAllowed(DbAttribute att, DoubleAttributeDelegate plug);
        protected abstract void internalAddDoubleArrayAttributeAllowed(DbAttribute att, DoubleArrayAttributeDelegate plug);
        protected abstract void internalAddBoolAttributeAllowed(DbAttribute att, BoolAttributeDelegate plug);
        protected abstract void internalAddStringAttributeAllowed(DbAttribute att, StringAttributeDelegate plug);
        protected abstract void internalAddRefAttributeAllowed(DbAttribute att, RefAttributeDelegate plug);
        protected abstract void internalAddRefArrayAttributeAllowed(DbAttribute att, RefArrayAttributeDelegate plug);
    }
}
