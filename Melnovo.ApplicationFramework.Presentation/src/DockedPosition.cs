/*
 * Dock positions: four edges, Floating, and two priority variants, numbered 0 to 6.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public enum DockedPosition
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3,
        Floating = 4,
        LeftPriority = 5,
        RightPriority = 6
	}
}
