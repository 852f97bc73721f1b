/*
 * A contract for one status bar panel: its click events, key, text, image, sizing and visibility.
 */
using System;

namespace Melnovo.ApplicationFramework.Presentation

{
	public interface IStatusBarPanel
	{
		event EventHandler PanelClick;

		event EventHandler PanelDoubleClick;

        /// <summary>
        /// Key has only a getter, so the panel's identity is fixed once it exists.
        /// </summary>
        string Key { get; }

        bool Enabled { get; set; }

		string Text { get; set; }

		string Tooltip { get; set; }

		System.Drawing.Image Image { get; set; }

		PanelSizingMode SizingMode { get; set; }

		bool Visible { get; set; }

		int Width { get; set; }
	}
}
