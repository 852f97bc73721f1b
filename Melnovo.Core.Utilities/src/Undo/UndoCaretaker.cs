namespace Melnovo.Core.Utilities.Undo
{
  /// <summary>
  /// The undo caretaker arbitrates between undo subscribers capturing their state and issues reversible transactions when 
  /// some event occurs that they are interested in. <see cref="UndoTransaction"/>
  /// </summary>
  public abstract class UndoCaretaker
  {
    /// <summary>
    /// Register a subscriber object to the caretaker
    /// </summary>
    /// <param name="subscriber">The instance of the undo subscriber object to be registered</param>
    public static void RegisterUndoSubscriber(UndoSubscriber subscriber)
    {
      // Once registered, the subscriber's state methods are called around transactions until it is
      // removed.
      internalUndoCaretaker.internalRegisterUndoSubscriber( subscriber );
    }
    protected abstract void internalRegisterUndoSubscriber( UndoSubscriber u );

    /// <summary>
    /// Removes a subscriber object from the caretaker
    /// </summary>
    /// <param name="subscriber">The instance of the subscriber to remove</param>
    /// <remarks>You should always remove a subscriber before freeing the instance</remarks>
    public static void RemoveUndoSubscriber(UndoSubscriber subscriber)
    {
      // Remove a subscriber before releasing it, or the caretaker keeps its reference and goes on
      // calling it.
      internalUndoCaretaker.internalRemoveUndoSubscriber( subscriber );
    }
    protected abstract void internalRemoveUndoSubscriber( UndoSubscriber u );

    /// <summary>
    /// Totally clears down any transactions and stored states. Use this for example prior to loading a new project as the stored state can take up a lot of memory
    /// </summary>
    public static void ClearAllTransactions()
    {
      // This throws away stored states to free memory, so undo and redo have nothing left
      // afterwards.
      internalUndoCaretaker.internalClearAllTransactions();
    }
    protected abstract void internalClearAllTransactions();

    /// <summary>
    /// Undo subscriber instances will have their state captured if the caretaker knows a significant event is about to happen. For example a database save
    /// </summary>
    public static void SignificantEventAboutToHappen()
    {
      // Registered subscribers have their state captured now, before the event happens.
      internalUndoCaretaker.internalSignificantEventAboutToHappen();
    }
    protected abstract void internalSignificantEventAboutToHappen();

    /// <summary>
    /// Tells you whether undo is available 
    /// </summary>
    /// <returns>True if the caretaker has something to undo</returns>
    public static bool UndoAvailable()
    {
      // Check this before PerformUndo; RedoAvailable does the same for PerformRedo.
      return internalUndoCaretaker.internalUndoAvailable();
    }
    protected abstract bool internalUndoAvailable();

    /// <summary>
    /// Tells you whether redo is available
    /// </summary>
    /// <returns>True if the caretaker has something to redo</returns>
    public static bool RedoAvailable()
    {
      return internalUndoCaretaker.internalRedoAvailable();
    }
    protected abstract bool internalRedoAvailable();
    /// <summary>
    /// This shared instance is used by every static here, and all of them throw while it is null.
    /// </summary>
    protected static UndoCaretaker internalUndoCaretaker;
  }
}
