namespace Melnovo.Core.Database
{
	using Melnovo.Core.Utilities.Messaging;

	/// <summary>
	/// Abstract collection whose static factories delegate to a single registered instance,
	/// internalCollection.
	/// </summary>
	public abstract class DbCollection
	{
		/// <summary>
		/// Producible instance for creating collection
		/// </summary>
		protected static DbCollection internalCollection;

		/// <summary>
		/// Clone collection 
		/// </summary>
		public abstract DbCollection Clone();
		/// <summary>
		/// Create collection with stack built in listNet
		/// </summary>
		/// <param name="listNet">Internal state(stack) for new collection </param>
		protected abstract DbCollection internalCreateCollection(int[] listNet);

		/// <summary>
		/// Compare two collections
		/// </summary>
		/// <returns>Is equal</returns>
		public abstract override bool Equals(object obj);
		/// <summary>
		/// Get hash code
		/// </summary>
		/// <returns>Hash code</returns>
		public abstract override int GetHashCode();
		/// <summary>
		/// Get a intenal stack
		/// </summary>
		public abstract int[] GetStack();

		/// <summary>
		/// Build element array according to the collection specification.
		/// </summary>
		/// <returns>Element array</returns>
		public abstract DbElement[] Evaluate();
		/// <summary>
		/// Test whether the collection contains element or not 
		/// </summary>
		/// <param name="ele">Element to test</param>
		/// <returns>Is contained</returns>
		public abstract bool ContainsElement(DbElement ele);

		/// <summary>
		/// Create collection with stack built in listNet
		/// </summary>
		/// <param name="listNet">Internal state(stack) for new collection </param>
		/// <returns>New collection</returns>
		public static DbCollection CreateCollection(int[] listNet)
		{
			return internalCollection.internalCreateCollection(listNet);
		}

		/// <summary>
		/// Test for equality between two collections
		/// </summary>
		/// <param name="left">Left operand</param>
		/// <param name="right">Right operand</param>
		/// <returns>Is equal</returns>
		public static bool operator ==(DbCollection left, DbCollection right)
		{
			// Casting to object avoids calling this operator again. Two nulls are equal, and null
			// is never equal to a non-null value.
			return ((object)left == null) ? ((object)right == null) : left.Equals(right);
		}

		/// <summary>
		/// Test for inequality between two collections
		/// </summary>
		/// <param name="left">Left operand</param>
		/// <param name="right">Right operand</param>
		/// <returns>Is not equal</returns>
		public static bool operator !=(DbCollection left, DbCollection right)
		{
			// Mirrors the equality operator so that != is always !(==).
			return ((object)left == null) ? !((object)right == null) : !left.Equals(right);
		}
		
		/// <summary>
		/// Parse a collection from a string
		/// </summary>
		/// <param name="name">String to parse</param>
		/// <param name="collection">Parsed collection</param>
		/// <param name="error">Error message</param>
		/// <returns>Success of Failure</returns>
		public static bool Parse(string name, out DbCollection collection, out PdmsMessage error)
		{
			return internalCollection.internalParse(name, out collection, out error);
		}
		
		/// <summary>
		/// Parse a collection from a string
		/// </summary>
		/// <param name="name">String to parse</param>
		/// <param name="collection">Parsed collection</param>
		/// <param name="error">Error message</param>
		/// <returns>Success of Failure</returns>
		protected abstract bool internalParse(string name, out DbCollection collection, out PdmsMessage error);

		/// <summary>
		/// Represent a collection as a string
		/// </summary>
		/// <returns>Collection string</returns>
		public abstract override string ToString();
	}
}
