namespace Melnovo.ApplicationFramework.Presentation
{
	/// <summary>
	/// A bar style enum whose values are neither contiguous nor in declaration order (0, 2, 7, 5,
	/// 8), so integer casts must use exactly these numbers.
	/// </summary>
	public enum CommandBarStyle
	{
		Default  = 0,
		Office2003 = 2,
		ScenicRibbon = 7,
        Office2007 = 5,
        Office2010 =8
    }
}
