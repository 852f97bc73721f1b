namespace Melnovo.Core.Presentation
{
	/// <summary>
	/// Defines a clipboard to store elements.
	/// </summary>
	public abstract class Clipboard
	{
        /// <summary>
        /// The current clipboard
        /// </summary>
		public static Clipboard CurrentClipboard;
		
		/// <summary>
		/// Gets or sets the elements for this clipboard.
		/// </summary>
		public abstract Database.DbElement[] Members
		{
			// Implementations decide whether the array is copied on get or set; callers should not
			// assume they share it with the clipboard.
			get; set;
		}

		/// <summary>
		/// Gets or sets the mode for this clipboard.
		/// </summary>
		public abstract EditMode Mode
		{
			get; set;
		}
	}
}
