namespace Melnovo.Core.Database
{
    public abstract class DbUtils
    {
        /// <summary>
        /// Shared by every static call; it must be assigned by a subclass before GetBinaryImage or
        /// SetBinaryImage is used.
        /// </summary>
        protected static DbUtils internalDb;

        protected abstract bool internalGetBinaryImage(DbElement owner, ref byte[] bytes);
        protected abstract bool internalSetBinaryImage(DbElement owner, byte[] bytes);

        /// <summary>
        /// Get the binary image of the specified element
        /// </summary>
        /// <param name="owner">owner element</param>
        /// <param name="bytes">output bytes</param>
        /// <returns>True if successful</returns>
        public static bool GetBinaryImage(DbElement owner, ref byte[] bytes)
        {
            return internalDb.internalGetBinaryImage(owner, ref bytes);
        }

        /// <summary>
        /// Set the binary bytes to the specified element.
        /// </summary>
        /// <param name="owner">Root element</param>
        /// <param name="bytes">input bytes</param>
        /// <returns>True if successful</returns>
        public static bool SetBinaryImage(DbElement owner, byte[] bytes)
        {
            return internalDb.internalSetBinaryImage(owner, bytes);
        }
    }
}
