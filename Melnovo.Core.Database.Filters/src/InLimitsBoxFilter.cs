/*
 * List filter whose elements are filled once, in the constructor, by a spatial query through
 * Spatial.Instance.ElementsInBox, optionally narrowed to given element types. The box, the types
 * and the completely-within flag are kept as read-only properties, and DbElementTypes is null when
 * no types were given.
 */
using Melnovo.Core.Geometry;

namespace Melnovo.Core.Database.Filters;

public class InLimitsBoxFilter : DbElementListFilter
{
	public LimitsBox LimitsBox { get; private set; }

	public DbElementType[] DbElementTypes { get; private set; }

	public bool CompletelyWithin { get; private set; }

	public InLimitsBoxFilter(LimitsBox limitsBox, bool completelyWithin)
		: base(Spatial.Instance.ElementsInBox(limitsBox, completelyWithin))
	{
		LimitsBox = limitsBox;
		CompletelyWithin = completelyWithin;
		DbElementTypes = null;
	}

	public InLimitsBoxFilter(LimitsBox limitsBox, DbElementType[] dbElementTypes, bool completelyWithin)
		: base(Spatial.Instance.ElementsInBox(limitsBox, dbElementTypes, completelyWithin))
	{
		LimitsBox = limitsBox;
		CompletelyWithin = completelyWithin;
		DbElementTypes = dbElementTypes;
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_InLimitsBoxFilter", LimitsBox.Minimum.ToString(), LimitsBox.Maximum.ToString(), CompletelyWithin);
	}
}
