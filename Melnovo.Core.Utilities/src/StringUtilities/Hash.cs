/*
 * CreateHash forwards to the static internalHash instance, which must be set before the first
 * call. While it is unset, the call throws NullReferenceException.
 */
namespace Melnovo.Core.Utilities.StringUtilities
{
    /// <summary>
    /// Used when dealing with PDMS Attributes.
    /// </summary>
    public abstract class Hash
    {
        protected static Hash internalHash;

        protected abstract Hash internalCreateHash();

        public static Hash CreateHash()
        {
            return internalHash.internalCreateHash();
        }

        /// <summary>
        /// This method and stringToHashValue convert between a hash number and its string form.
        /// </summary>
        public abstract string hashValueToString(int Number);

        public abstract int stringToHashValue(string s);
    }
}
