using Melnovo.Pdms.Database;

namespace Melnovo.Pdms.Graphics
{
	#region DrawListMember.
	/// <summary>
	/// DrawListMember.
	/// </summary>
	public abstract class DrawListMember
	{
		#region Public Properties.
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
		#endregion

		#region Methods.
		/// <summary>
		/// Sets all four visual properties in one call, on the same scales as the individual
		/// properties.
		/// </summary>
		public abstract void SetVisualProperties(
			bool visibility,
			int colour,
			int transparency,
			bool edges);

		/// <summary>
		/// Reads all four visual properties in one call, returning them through the ref arguments.
		/// </summary>
		public abstract void GetVisualProperties(
			ref bool visibility,
			ref int colour,
			ref int transparency,
			ref bool edges);
		#endregion

		#region Public Properties.
		/// <summary>
		/// Gets the associated DbElement.
		/// </summary>
		/// <value>The DbElement.</value>
		public abstract DbElement DbElement { get; }

		/// <summary>
		/// The pieces drawn for this member, each with its own colour, edges, transparency and
		/// visibility.
		/// </summary>
		public abstract DrawListPrimitive[] Primitives { get; }
		#endregion
	}
	#endregion
}
