using System;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database
{
	/// <summary>
	/// Abstract class defining the DbExpression interface.
	/// </summary>
	/// <remarks>
	/// The methods defined here provide access to the functions
	/// in boundary layer for Expression class. You must perform
	/// your work through this interface, never directly against the
	/// boundary layer. The method Parse is used to hook up the
	/// correct object to this interface.
	/// </remarks>
    public abstract class DbExpression
    {
        /// <summary>
        /// Every static member forwards to this instance. It must be set before any of them is
        /// used, or the call throws NullReferenceException.
        /// </summary>
        protected static DbExpression internalExpression;

        // Static methods

        public static DbExpression CreateExpression(int[] listNet)
        {
            return internalExpression.internalCreateExpression(listNet);
        }

        /// <summary>
        /// Two nulls compare equal here. A non-null left operand delegates to Equals, so the result
        /// depends on the concrete subclass.
        /// </summary>
        public static bool operator == (DbExpression left, DbExpression right)
        {
            return ( Object.ReferenceEquals(left, null) ? Object.ReferenceEquals(right, null) : left.Equals(right) );
        }

        public static bool operator != (DbExpression left, DbExpression right)
        {
            return ( Object.ReferenceEquals(left, null) ? (!Object.ReferenceEquals(right, null)) : (!left.Equals(right)) );
        }

        public static DbExpression Parse(string name)
        {
            return internalExpression.internalParse(name);
        }

        /// <summary>
        /// This overload returns success as a bool and hands back the failure through error instead
        /// of throwing.
        /// </summary>
        public static bool Parse(string name, out DbExpression exp, out PdmsMessage error)
        {
            return internalExpression.internalParse(name, out exp, out error);
        }



        // Methods

        public abstract DbExpression Clone();
        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();
        public abstract int[] GetStack();



        // Properties

        public abstract DbExpressionType Type { get; }



        // Internals

        protected abstract DbExpression internalCreateExpression(int[] listNet);
        protected abstract DbExpression internalParse(string name);
        protected abstract bool internalParse(string name, out DbExpression exp, out PdmsMessage error);
        public abstract override string ToString();
        public abstract PdmsMessage GetError();



    }
}
