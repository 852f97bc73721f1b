/*
 * A drop-down arrow style enum whose default(DropDownArrowStyle) is Default (0).
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public enum DropDownArrowStyle
	{
		Default = 0,
		None = 1,
		Standard = 2,
		Segmented = 3,
        SegmentedStateButton = 4,
    }
}
