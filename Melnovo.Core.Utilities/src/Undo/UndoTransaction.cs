using System;

namespace Melnovo.Core.Utilities.Undo
{
    /// <summary>
    /// UndoTransaction provides methods for initializing drafting and modelling undo/redo mechanism. It also
    /// provides methods to undo / redo transactions.
    /// </summary>
    public abstract class UndoTransaction
    {
        /// <summary>
        /// The static undo and redo calls and GetUndoTransaction all go through this instance and
        /// throw while it is null.
        /// </summary>
        protected static UndoTransaction internalUndoTransaction;
        
        /// <summary>
        /// Get the currently executing transaction, if in one or the last executed transaction,
        /// if not in one.
        /// </summary>
        /// <returns>The undo transaction object.</returns>
        public static UndoTransaction GetUndoTransaction()
        {
            // Inside a transaction this returns the running one; outside, it returns the last one
            // that ran.
            return internalUndoTransaction.internalGetTransaction();
        }
        protected abstract UndoTransaction internalGetTransaction();

        /// <summary>
        /// Mark the start of a PDMS transaction.
        /// </summary>
        /// <param name="description">name of transaction</param>
        /// <remarks>
        /// Use EndTransaction to mark the end of the command sequence to be grouped
        /// together as a single transaction which can later be undone.
        /// </remarks>
        public abstract void StartTransaction(String description);

        /// <summary>
        /// Mark the end of a transaction.
        /// </summary>
        public abstract void EndTransaction();

        /// <summary>
        /// Abort the current transaction
        /// </summary>
        public abstract void AbortTransaction();

        /// <summary>
        /// Undo the last transaction (user command).
        /// </summary>
        public static void PerformUndo()
        {
            internalUndoTransaction.internalPerformUndo();
        }
        /// <summary>
        /// Redo the last transaction (user command).
        /// </summary>
        public static void PerformRedo()
        {
            internalUndoTransaction.internalPerformRedo();
        }
        protected abstract void internalPerformUndo();
        protected abstract void internalPerformRedo();
    }
}
