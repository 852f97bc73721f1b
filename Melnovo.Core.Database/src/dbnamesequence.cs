using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database
{
    /// <summary>
    /// Abstract class defining the DbNameSequence interface.
    /// </summary>
    /// <remarks>
    /// The methods defined here provide access to the functions
    /// in boundary layer for DbNameSequence.
    /// </remarks>
    public abstract class DbNameSequence
    {
        /// <summary>
        /// GetDbNameSequence forwards to this instance, which must be set before the first call.
        /// </summary>
        protected static DbNameSequence internalDbNameSequence;


        /// <summary>
        /// Returns a handle for the named sequence. Use Exist to tell whether the sequence is
        /// already defined, and Create if it is not.
        /// </summary>
        public static DbNameSequence GetDbNameSequence(string sequence)
        {
            return internalDbNameSequence.internalGetDbNameSequence(sequence);
        }

        // Methods
        public abstract bool Exist();
        public abstract bool Create();
        public abstract bool Remove();
        /// <summary>
        /// Returns the next name in the sequence. Its behaviour at the maximum depends on whether
        /// wraparound is set.
        /// </summary>
        public abstract string Next();
        /// <summary>
        /// Each setter returns a bool to report success, not an exception.
        /// </summary>
        public abstract bool SetMax(int max);
        public abstract bool SetStart(int start);
        public abstract bool SetStep(int step);
        public abstract bool SetWraparound();
        public abstract bool SetNoWraparound();
        public abstract bool SetCurrent(int current);
        public abstract bool ReStart();

        // Gets
        public abstract string GetName();
        public abstract int GetMax();
        public abstract int GetStart();
        public abstract int GetStep();
        public abstract int GetCurrent();
        public abstract bool IsWraparound();

        // Internals
        protected abstract DbNameSequence internalGetDbNameSequence(string sequence);
    }
}
