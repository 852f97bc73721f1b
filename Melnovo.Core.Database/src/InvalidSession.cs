/*
 * An exception that carries two session numbers, which ToString prints in ssnum, exnum order.
 */
#region

using System;

#endregion

namespace Melnovo.Core.Database
{
  /// <summary>
  /// (Internal)
  /// </summary>
  public class InvalidSession : System.Exception
  {
    public int exnum;

    public int ssnum;

    /// <summary>
    /// The first argument goes to ssnum and the second to exnum.
    /// </summary>
    public InvalidSession(int a, int b)
    {
      ssnum = a;
      exnum = b;
    }

    public override string ToString()
    {
      return "[Invalid Session (" + ssnum + "," + exnum + ")]";
    }
  }
}
