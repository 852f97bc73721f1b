/*
 * A dock grouping enum in which VerticalSplit is 0, so it is default(DockGroupStyle), although it
 * is declared last.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public enum DockGroupStyle
	{
		HorizontalSplit							= 0x1,
		TabGroup								= 0x2,
		SlidingGroup							= 0x3,
		VerticalSplit							= 0,
	}
}
