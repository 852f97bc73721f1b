namespace Melnovo.Core.Utilities.Undo
{
    /// <summary>
    /// UndoSubscriber is used to enable an object to be aware of PDMS transactions. The object can
    /// capture its state during a transaction ready to reverse or reapply the transaction. This facility
    /// is exploited by the design and draft programs to support undo and redo.
    /// <br/>
    /// Generally it is expected that applications will derive from the UndoSubscriber
    /// base class and implement the required overrides as specified in its declaraction. The idea
    /// is that a UI or domain object will do this then register with the <see cref="UndoCaretaker"/>. Whilst
    /// registered with the caretaker the object can expect its methods to be called around transactions.
    /// </summary>
    public abstract class UndoSubscriber 
    {
        /// <summary>
        /// The constructor has no side effects. Registering with UndoCaretaker is a separate step.
        /// </summary>
        public UndoSubscriber()
        {
        }

        /// <summary>
        /// Called to capture the state of an object just prior to a transaction.
        /// The state is stored in the object returned. It is fundamentally provate to the object in
        /// that the caretaker just stores and gives back the same object that was given by the object. In the case of 
        /// PDMS draft models the object is a handle to an existing database element. In other cases the state 
        /// can be buried inside of a .NET object as appropriate. 
        /// </summary>
        /// <returns>Handle to object state, or concept of a handle</returns>
        public abstract object GetBeginState();

        /// <summary>
        /// Called to capture the state of an object immediately after a transaction has finished.
        /// </summary>
        /// <returns>Handle to object state, or concept of a handle</returns>
        public abstract object GetEndState();

        /// <summary>
        /// Instruct the object to restore it's state to that before the current transaction. Called if undo is carried out
        /// </summary>
        /// <param name="obj">This is the object returned by GetBeginState</param>
        public abstract void RestoreBeginState(object obj);

        /// <summary>
        /// Instruct the object to restore it's state to that after the current transaction. Called if redo is carried out
        /// </summary>
        /// <param name="obj">This is the object returned by GetEndState</param>
        public abstract void RestoreEndState(object obj);
    }
}
