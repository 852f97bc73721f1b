namespace Melnovo.ApplicationFramework.Presentation
{
	/// <summary>
	/// Position in which to insert an item into a collection.
	/// </summary>
	public enum InsertPosition
	{
		/// <summary>
		/// Insert <see cref="Tool"/> on the left.
		/// </summary>
		Left = 0,

		/// <summary>
		/// Insert <see cref="Tool"/> in default position.
		/// </summary>
		Default = 1,

		/// <summary>
		/// Insert <see cref="Tool"/> on the right.
		/// </summary>
		Right = 2
	}
}
