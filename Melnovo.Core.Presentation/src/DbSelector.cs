/*
 * Declares selection contracts for element lists and text lists, an edit-mode enum and a
 * selection-changed delegate. It holds only declarations, so implementers supply all behaviour.
 */
using System;
using System.Collections.Generic;

namespace Melnovo.Core.Presentation
{
    using Melnovo.Core.Database;

    public enum EditMode { None, Move, Copy }

    public interface ISelectableElementList
    {
        DbElement SelectedElement { get; }
        IEnumerable<DbElement> SelectedElements { get; }
        IEnumerable<DbElement> MembersOfSelected { get; }
        IEnumerable<DbElement> MembersOnSelectedLevel { get; }
        event EventHandler<SelectionChangedArgs> SelectionChanged;
        /// <summary>
        /// Returns a bool that reports whether an occurrence was selected.
        /// </summary>
        bool SelectOccurrence(DbElement dbElement, bool goToNext);
    }

    public interface ISelectableTextList
    {
        string SelectedText { get; }
        IEnumerable<string> SelectedTexts { get; }
    }

    /// <summary>
    /// The interface event above uses the generic EventHandler with SelectionChangedArgs, not this
    /// delegate.
    /// </summary>
    public delegate void SelectionChangedEventHandler( object sender, SelectionChangedEventArgs e );
}
