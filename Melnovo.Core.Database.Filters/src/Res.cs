using Melnovo.Core.Database.Xml;

namespace Melnovo.Core.Database.Filters
{
	/// <summary>
	/// Resource helper for this assembly: reads the texts of the Melnovo.Core.Database.Filters set
	/// (Res.restext).
	/// </summary>
	internal class Res
	{
		static private string m_resourceSet = "Melnovo.Core.Database.Filters";

		/// <summary>
		/// Extra args are passed on for formatting into the looked-up string.
		/// </summary>
		static public string GetString( string resourceID, params object[] args )
		{
			return BaseResources.GetStringFromResourceSet( m_resourceSet, resourceID, args );
		}
	}
}
