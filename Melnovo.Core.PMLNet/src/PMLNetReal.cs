/*
 * Holds a real value together with integer dimension and units codes.
 */
namespace Melnovo.Core.PMLNet
{
	#region PMLNetReal - internal class used by PMLNetAny

	public class PMLNetReal
	{
		public double mValue;
		public int mDimension;
		public int mUnits;
	}
	
	#endregion
}
