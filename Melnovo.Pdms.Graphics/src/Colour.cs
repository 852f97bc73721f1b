using System;

namespace Melnovo.Pdms.Graphics
{
	/// <summary>
	/// PDMS colours.
	/// </summary>
	public abstract class Colour
	{
		/// <summary>
		/// Colour index.
		/// </summary>
		public abstract int Index { get; }

		/// <summary>
		/// Red value.
		/// </summary>
		public abstract int Red { get; }

		/// <summary>
		/// Green value.
		/// </summary>
		public abstract int Green { get; }

		/// <summary>
		/// Blue value.
		/// </summary>
		public abstract int Blue { get; }

		/// <summary>
		/// Colour name.
		/// </summary>
		public abstract string Name { get; }
	}
}
