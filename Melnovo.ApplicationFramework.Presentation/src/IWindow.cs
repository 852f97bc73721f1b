/*
 * A contract for a hosted window that can be shown, hidden, floated, docked or closed, with its
 * control, size limits, title, help identifiers and tooltip.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public interface IWindow
	{
        void Hide();
        void Show();
        void Float();
        void Dock();
        void Close();

        /// <summary>
        /// The hosted control is read-only here, so it cannot be swapped through this interface.
        /// </summary>
        System.Windows.Forms.Control Control { get; }

		bool Enabled { get; set; }

		bool Floatable { get; set; }

		int Height { get; set; }

		string HelpALink { get; set; }

		string HelpContextId { get; set; }

		/// <summary>
		/// IsFloating and Key have only getters; Float and Dock are the methods this contract
		/// offers for moving between states.
		/// </summary>
		bool IsFloating { get; }

		string Key { get; }

		object Tag { get; set; }

		string Title { get; set; }

		bool Visible { get; set; }

		int Width { get; set; }

		System.Drawing.Size MaximumSize { get; set; }

		System.Drawing.Size MinimumSize { get; set; }

		string Tooltip { get; set; }
	}
}
