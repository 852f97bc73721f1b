namespace Melnovo.Core.Database
{
  /// <summary>
  /// Each transaction is started, committed or aborted through the same instance.
  /// </summary>
  public abstract class DbTransaction
  {
    /// <summary>
    /// Protected global member accessor.
    /// </summary>
    protected static DbTransaction internalDbTransaction;

    public abstract void StartTransaction();
    public abstract void CommitTransaction();
    public abstract void AbortTransaction();

    /// <summary>
    /// Factory method to create a transaction instance.
    /// </summary>
    /// <returns>Transaction object</returns>
    public static DbTransaction GetDbTransaction()
    {
      // Throws NullReferenceException if no implementation has set internalDbTransaction.
      return internalDbTransaction.internalGetTransaction();
    }

    protected abstract DbTransaction internalGetTransaction();
  }
}
