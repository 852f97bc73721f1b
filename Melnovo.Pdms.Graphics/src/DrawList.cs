using Melnovo.Pdms.Database;

namespace Melnovo.Pdms.Graphics
{
	/// <summary>
	/// Abstract list of model elements drawn in a view, with every operation left to a derived
	/// class. Most operations take a single element or an array, and removal also accepts members.
	/// </summary>
	public abstract class DrawList
	{
		public abstract void Add(DbElement element);

		public abstract void Add(DbElement[] elements);

		public abstract void AddOnly(DbElement element);

		public abstract void AddOnly(DbElement[] elements);

		public abstract void AddReferences(DbElement element);

		public abstract void AddWithinVolume(DbElement element);

		public abstract bool Exists(DbElement element);

		/// <summary>
		/// Returns DbElements rather than members, the same type Highlight and Remove accept.
		/// </summary>
		public abstract DbElement[] GraphicalSelection();

		public abstract DrawListMember[] Members();

		public abstract DrawListMember GetDrawListMember(DbElement element);

		public abstract DbElement[] GetWithinVolume(DbElement element);
		
		public abstract void Highlight(DbElement element);

		public abstract void Highlight(DbElement[] elements);

		public abstract void Remove(DbElement element);

		public abstract void Remove(DbElement[] elements);

		public abstract void Remove(DrawListMember member);

		public abstract void Remove(DrawListMember[] members);

		public abstract void RemoveOnly(DbElement element);

		public abstract void RemoveOnly(DbElement[] elements);

		public abstract void RemoveOnly(DrawListMember member);

		public abstract void RemoveOnly(DrawListMember[] members);

		public abstract void RemoveAll();

		/// <summary>
		/// Sets the colour of the specified DrawListMembers.
		/// </summary>
		/// <param name="members">The DrawListMembers.</param>
		/// <param name="colour">The colour index.</param>
		public abstract void SetColour(DrawListMember[] members, int colour);

		/// <summary>
		/// Sets edges visibility of the specified DrawListMembers.
		/// </summary>
		/// <param name="members">The DrawListMembers.</param>
		/// <param name="edges">Whether to show edges or not.</param>
		public abstract void SetEdges(DrawListMember[] members, bool edges);

		/// <summary>
		/// Uses the member scale: 0 is opaque and 100 is invisible.
		/// </summary>
		public abstract void SetTransparency(DrawListMember[] members, int transparency);

		/// <summary>
		/// Sets the visiblity of the specified DrawListMembers.
		/// </summary>
		/// <param name="members">The DrawListMembers.</param>
		/// <param name="visibility">Whether to show or hide.</param>
		public abstract void SetVisibility(DrawListMember[] members, bool visibility);
		
		public abstract void SetVisualProperties(bool autoColour, int colour, int transparency, bool edges);

		/// <summary>
		/// Results come back through the ref arguments. The automatic colour is given as separate
		/// red, green and blue doubles, not as a colour index.
		/// </summary>
		public abstract void GetVisualProperties(ref bool autoColour, ref double autoColorRed, ref double autoColorGreen, ref double autoColorBlue, ref int transparency, ref bool edges);

		/// <summary>
		/// Sets the visiblity, colour, transparency and edges visibility of the specified DrawListMembers.
		/// </summary>
		/// <param name="members">The DrawListMembers.</param>
		/// <param name="visibility">Whether to show or hide.</param>
		/// <param name="colour">The colour index.</param>
		/// <param name="transparency">The amount of transparency between 0 (opaque) and 100 (invisible).</param>
		/// <param name="edges">Whether to show edges or not.</param>
		public abstract void SetVisualProperties(
			DrawListMember[] members,
			bool visibility,
			int colour,
			int transparency,
			bool edges);

		public abstract void Unhighlight(DbElement[] elements);

		public abstract void Unhighlight(DbElement element);

		public abstract void VisibleAll();
	}
}
