#region

using System;
using System.Collections;

#endregion

namespace Melnovo.Core.Database
{
  /// <summary>
  /// A Class to find the status command associated with an element.
  /// The Type Of status is defined by the Allowed Status Type Attribute
  /// i.e. ATSTP = STAT - Status (introduced with PDMS11.2)
  /// In the database these are currently stored with no context and as such
  /// all of the possible commands are available. This will change and we
  /// will be restricting the commands which are available.
  /// </summary>
  public abstract class DbStatusCommand
  {
    /// <summary>
    /// Protected abstract member used to access the factory method.
    /// </summary>
    protected static DbStatusCommand mInternalStatusCommand;

    /// <summary>
    /// Get the DbStatusCommand associated with an element
    /// </summary>
    /// <param name="ele">DbElement to find the status command on</param>
    /// <returns>DbStatusCommand associated with the element.</returns>
    public static DbStatusCommand GetStatusCommand(DbElement ele)
    {
      return mInternalStatusCommand.internalGetStatusCommand(ele);
    }

    /// <summary>
    /// Get the DbStatusCommand associated with the array of elements
    /// </summary>
    /// <param name="eles">DbElements to find the status command on</param>
    /// <returns>DbStatusCommand associated with the element.</returns>
    public static DbStatusCommand GetStatusCommand(DbElement[] eles)
    {
      return mInternalStatusCommand.internalGetStatusCommand(eles);
    }

    /// <summary>
    /// ToArray throws InvalidCastException if any item in the list is not a DbElement. Null items
    /// are passed through in the array.
    /// </summary>
    public static DbStatusCommand GetStatusCommand(ArrayList eles)
    {
      var eArray = (DbElement[])eles.ToArray(typeof(DbElement));
      return mInternalStatusCommand.internalGetStatusCommand(eArray);
    }

    /// <summary>
    /// The single-element and array overloads stay separate, so an implementation can handle each
    /// case in its own way.
    /// </summary>
    protected abstract DbStatusCommand internalGetStatusCommand(DbElement ele);
    protected abstract DbStatusCommand internalGetStatusCommand(DbElement[] eles);

    /// <summary>
    /// (Internal)
    /// Assign the instance of this status command to an element.
    /// </summary>
    /// <param name="staDef">The element to assign this command to.</param>
    /// <param name="comment">The reason for this command</param>
    /// <returns>Success if user is not read-only</returns>
    public abstract int Assign(DbElement staDef, string comment);

    /// <summary>
    /// (Internal)
    /// Removes the instance of this status command from an element.
    /// </summary>
    /// <param name="staDef">The element to remove this command from.</param>
    /// <returns>Success if user is not read-only</returns>
    public abstract int Remove(DbElement staDef);

    /// <summary>
    /// Promote the status value onto the next one along the hierarchy
    /// </summary>
    /// <param name="staDef">The element to remove this command from.</param>
    /// <param name="comment">The reason for this command</param>
    /// <returns>Success if user is not read-only</returns>
    public abstract int Promote(DbElement staDef, string comment);

    /// <summary>
    /// Demote the status value onto the previous one along the hierarchy
    /// </summary>
    /// <param name="staDef">The element to remove this command from.</param>
    /// <param name="comment">The reason for this command</param>
    /// <returns>Success if user is not read-only</returns>
    public abstract int Demote(DbElement staDef, string comment);

    /// <summary>
    /// Reset the status value to the value at the head of the hierarchy
    /// </summary>
    /// <param name="staDef">The element to remove this command from.</param>
    /// <param name="comment">The reason for this command</param>
    /// <returns>Success if user is not read-only</returns>
    public abstract int Reset(DbElement staDef, string comment);

    /// <summary>
    /// Set the status on an element to a new value.
    /// </summary>
    /// <param name="staDef">The element to remove this command from.</param>
    /// <param name="staVal">The element that defines the new value</param>
    /// <param name="comment">The reason for this command</param>
    /// <returns>Success if user is not read-only</returns>
    public abstract int Set(DbElement staDef, DbElement staVal, string comment);
  }
}
