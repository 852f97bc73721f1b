using Melnovo.Pdms.Database;

namespace Melnovo.Pdms.Graphics
{
	/// <summary>
	/// One drawn piece of a DrawListMember, returned by its Primitives property. It has the same
	/// visual properties but no bulk setter or getter.
	/// </summary>
	public abstract class DrawListPrimitive
	{
		/// <summary>
		/// Gets or sets the Colour index.
		/// </summary>
		/// <value>The Colour index.</value>
		public abstract int Colour { get; set; }

		/// <summary>
		/// Gets or sets edges visibility.
		/// </summary>
		/// <value>Whether edges are shown.</value>
		public abstract bool Edges { get; set; }

		/// <summary>
		/// Gets or sets the amount of transparency.
		/// </summary>
		/// <value>The amount of transparency between 0 (opaque) and 100 (invisible).</value>
		public abstract int Transparency { get; set; }

		/// <summary>
		/// Gets or sets the visibility.
		/// </summary>
		/// <value>Whether the DrawListItem is visible.</value>
		public abstract bool Visibility { get; set; }

		/// <summary>
		/// Gets the associated DbElement.
		/// </summary>
		/// <value>The DbElement.</value>
		public abstract DbElement DbElement { get; }
	}
}
