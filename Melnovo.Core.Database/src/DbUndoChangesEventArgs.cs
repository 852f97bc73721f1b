#region

using System;
using System.Collections.Generic;

#endregion

namespace Melnovo.Core.Database
{
  /// <summary>
  /// Constructs that value that is passed when the UndoEvent is raised
  /// </summary>
  public class DbUndoChangesEventArgs : EventArgs
  {
    /// <summary>
    /// The values are fixed at construction; neither property has a setter.
    /// </summary>
    private DbRawChanges _changeList;
    private int _markNumer;


    /// <summary>
    /// Constructs that value that is passed when the UndoEvent is raised
    /// </summary>
    /// <param name="changeList">List of elements that have been changed</param>
    /// <param name="markNumer">The mark number for the number of Undo to do</param>
    public DbUndoChangesEventArgs(DbRawChanges changeList,
      int markNumer)
    {
      _changeList = changeList;
      _markNumer = markNumer;
    }

    /// <summary>
    /// The raw changes associated with this UndoEvent
    /// </summary>
    public DbRawChanges ChangeList => _changeList;

    /// <summary>
    /// The mark number to which the undo is to be done
    /// </summary>
    public int MarkNumber => _markNumer;

  }
}
