/*
 * Exposes read-only details of a database session and a link to the session before it. It also
 * gives a short text form built from the session number and extract.
 */
#region

using System;

#endregion

namespace Melnovo.Core.Database
{
  /// <summary>
  /// About a Database Session.
  /// </summary>
  public abstract class DbSession
  {

    public abstract DateTime Date { get; }
    public abstract string Description { get; }
    public abstract int Extract { get; set; }
    public abstract bool IsValid { get; }
    public abstract DbSession PreviousSession { get; }
    public abstract bool Primary { get; }
    public abstract int SessionNumber { get; set; }
    public abstract string User { get; }
    public abstract string Reason { get; }
    public abstract Db Database { get; }
    public override string ToString()
    {
      // For SessionNumber 5 and Extract 2, this gives "[Session: 5/2]".
      return "[Session: " + SessionNumber + "/" + Extract + "]";
    }
  }
}
