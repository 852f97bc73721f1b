namespace Melnovo.Core.Database.Filters;

/// <summary>
/// The show filter of the explorer presets: it shows elements of the listed types and elements of
/// the types that can own them, so that the way down to a shown element is shown too.
/// </summary>
public class ShowFilter : TypeFilter
{
	/// <summary>
	/// Constructs a ShowFilter with no types; types are added with Add.
	/// </summary>
	public ShowFilter()
	{
	}

	/// <summary>
	/// True for an element of a listed type or of a type that can own one.
	/// </summary>
	public override bool Valid(DbElement ele)
	{
		return base.Valid(ele) || ScanBelow(ele);
	}
}

/// <summary>
/// A ShowFilter that also shows everything at or below an element of a listed type.
/// </summary>
public class ShowDescendants : ShowFilter
{
	private BelowOrAtType mBelowOrAt = new BelowOrAtType();

	/// <summary>
	/// Constructs a ShowDescendants with no types; types are added with Add.
	/// </summary>
	public ShowDescendants()
	{
	}

	/// <summary>
	/// Adds a type whose elements are shown with their descendants.
	/// </summary>
	public override void Add(DbElementType type)
	{
		base.Add(type);
		mBelowOrAt.Add(type);
	}

	/// <summary>
	/// True for an element that the ShowFilter shows or that is at or below a listed type.
	/// </summary>
	public override bool Valid(DbElement ele)
	{
		return base.Valid(ele) || mBelowOrAt.Valid(ele);
	}

	/// <summary>
	/// Scans below the owners of the listed types and everything at or below them.
	/// </summary>
	public override bool ScanBelow(DbElement ele)
	{
		return base.ScanBelow(ele) || mBelowOrAt.ScanBelow(ele);
	}
}
