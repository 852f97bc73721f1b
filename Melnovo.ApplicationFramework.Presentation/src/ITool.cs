/*
 * A contract for a command tool, such as a button or menu entry: its identity, captions, tooltips,
 * three image slots, grouping, display style, shortcut and free-form value and arguments.
 */
using System;

namespace Melnovo.ApplicationFramework.Presentation
{
	public interface ITool
	{
        event EventHandler VisibilityChanged;

        /// <summary>
        /// Key is read-only, while almost every other member has a setter.
        /// </summary>
        string Key { get; }

        object Tag { get; set; }

		string Caption { get; set; }

		string Tooltip { get; set; }

		System.Drawing.Image Image { get; set; }

		System.Drawing.Image LargeImage { get; set; }

		System.Drawing.Image SmallImage { get; set; }

        bool IsFirstInGroup { get; set; }

        string ButtonGroup { get; set; }

		bool DisplayLargeImage { get; set; }

        bool ImageOnly { get; set; }

        bool Visible { get; set; }

        bool Enabled { get; set; }

		ToolDisplayStyle DisplayStyle { get; set; }
        
		System.Windows.Forms.Shortcut Shortcut { get; set; }

		string Category { get; set; }

        object Value { get; set; }

        /// <summary>
        /// Arguments is an untyped ArrayList, so callers must cast each element themselves.
        /// </summary>
        System.Collections.ArrayList Arguments { get; set; }

        string TooltipFormattedText { get; set; }

        string TooltipTitle { get; set; }

        /// <summary>
        /// KeyTip is a plain string with no format enforced here.
        /// </summary>
        string KeyTip { get; set; }
	}
}
