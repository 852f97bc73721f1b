/*
 * A two-value enum that separates Standard (0) from Custom (1) customizations.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public enum CustomizationType
	{
		Standard = 0,
		Custom = 1
	}
}
