/*
 * Declares each member of ITool as abstract, so a concrete tool class must implement all of them.
 * Key is the only property here without a setter, and VisibilityChanged is the only event.
 */
using System;

namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// Base of every tool on the host's menus, toolbars and ribbon. The host supplies each member
    /// of <see cref="ITool"/>; subclasses add what their kind of tool has.
    /// </summary>
    public abstract class Tool : ITool
    {
        /// <summary>
        /// Abstract event, so each subclass supplies its own add and remove accessors or its own
        /// field-like event.
        /// </summary>
        public abstract event EventHandler VisibilityChanged;

        /// <summary>
        /// Can only be read through Tool; whatever creates the tool decides its value.
        /// </summary>
        public abstract string Key { get; }

        public abstract object Tag { get; set; }

        public abstract string Caption { get; set; }

        public abstract string Tooltip { get; set; }

        public abstract System.Drawing.Image Image { get; set; }

        public abstract System.Drawing.Image LargeImage { get; set; }

        public abstract System.Drawing.Image SmallImage { get; set; }

        public abstract bool IsFirstInGroup { get; set; }

        public abstract string ButtonGroup { get; set; }

        public abstract bool DisplayLargeImage { get; set; }

        public abstract bool ImageOnly { get; set; }

        public abstract bool Visible { get; set; }

        public abstract bool Enabled { get; set; }

        public abstract ToolDisplayStyle DisplayStyle { get; set; }

        public abstract System.Windows.Forms.Shortcut Shortcut { get; set; }

        public abstract string Category { get; set; }

        public abstract object Value { get; set; }

        public abstract System.Collections.ArrayList Arguments { get; set; }

        public abstract string TooltipFormattedText { get; set; }

        public abstract string TooltipTitle { get; set; }

        public abstract string KeyTip { get; set; }
    }
}
