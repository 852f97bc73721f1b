namespace Melnovo.ApplicationFramework.Presentation
{
	/// <summary>
	/// Layout directions of the StackPanel.
	/// </summary>
	public enum LayoutDirection
	{
		/// <summary>
		/// Arrange the items of the StackPanel vertically.
		/// </summary>
		Vertical		= 0,

		/// <summary>
		/// Arrange the items of the StackPanel horizontally.
		/// </summary>
		Horizontal		= 1
	}
}
