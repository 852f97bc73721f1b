namespace Melnovo.Core.Utilities.Units
{
  /// <summary>
  /// Bore class to convert imperial bore sizes into the appropriate nominal
  /// bore size for the current bore hash dimension.
  /// </summary>
  public abstract class Bore
  {
    /// <summary>
    /// This is a factory method for the Bore class.
    /// </summary>
    /// <returns>Returns a new instance of the Bore class</returns>
    public static Bore CreateBore()
    {
      // This is a factory reached through the shared field, and it throws NullReferenceException
      // until internalBore is set.
      return internalBore.internalCreateBore();
    }

    /// <summary>
    /// Takes an imperial bore size and the hash dim to
    /// look up the nominal bore.
    /// </summary>
    /// <param name="bore">Bore size.</param>
    /// <param name="hashDimension">Bore hash dimension.</param>
    /// <returns>Returns the closest nominal bore size for the imperial</returns>
    public abstract double NominalBoreValue(double bore, int hashDimension);

    #region Shared stuff
    protected abstract Bore internalCreateBore();

    /// <summary>
    /// This starts as null and CreateBore needs it set, so an implementation has to assign it
    /// first.
    /// </summary>
    protected static Bore internalBore = null;
    #endregion
  }
}
