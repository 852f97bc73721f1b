/*
 * A contract for a progress display: its range, value, texts and title, start and finish calls,
 * and an optional marquee mode with its own settings.
 */
using System;

namespace Melnovo.ApplicationFramework.Presentation
{
	public interface IProgressIndicator
	{
		int Progress { get; set; }

		string ProgressText { get; set; }

		String ProgressTextAdditional { get; set; }

		void FinishProgressDisplay();

		string ProgressTitle { get; set; }

		bool ProgressShowLabel { get; set; }

		int ProgressMinimum { get; set; }

		int ProgressMaximum { get; set; }

		/// <summary>
		/// StartProgressDisplay and FinishProgressDisplay are the interface's only methods that
		/// bracket a display.
		/// </summary>
		void StartProgressDisplay();

        #region Marquee progress bar
        /// <summary>
        /// The marquee members below set the style's look and speed; OnStart is the only event this
        /// contract declares.
        /// </summary>
        bool UseMarqueeStyle { get; set; }

        bool MarqueeBounce { get; set; }

        System.Drawing.Color MarqueeColor { get; set; }


        int MarqueeSpeed { get; set; }

        event EventHandler OnStart;
        #endregion
    }
}
