using System;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace Melnovo.Core.PMLNet
{
	/// <summary>
	/// The half of the engine that the host's native part held: tokens, PML types and the licence
	/// check.
	/// </summary>
	public partial class PMLNetEngine
	{
		#region Private and utility functions
		/// <summary>
		/// A freed token if there is one, else the next new number.
		/// </summary>
		private static int PopToken()
		{
			if (m_freeTokens.Count > 0)
			{
				return (int)m_freeTokens.Pop();
			}
			return m_token++;
		}

		/// <summary>
		/// The PML type of a .NET type given by its full name: the basic PML types (a Hashtable is a
		/// PML array), the type number of a registered class, else PML_UNKNOWN.
		/// </summary>
		private static PMLNetType ArgType(string fullName)
		{
			switch (fullName)
			{
				case "System.Boolean":
					return PMLNetType.PML_BOOLEAN;
				case "System.Double":
					return PMLNetType.PML_DOUBLE;
				case "System.Int32":
					return PMLNetType.PML_INT;
				case "System.String":
					return PMLNetType.PML_STRING;
				case "System.Collections.Hashtable":
					return PMLNetType.PML_ARRAY;
			}
			object type = m_classPMLTypeTable[fullName.ToUpperInvariant()];
			return type != null ? (PMLNetType)(int)type : PMLNetType.PML_UNKNOWN;
		}

		/// <summary>
		/// Checks out, for the rest of the session, the host's licence feature named after the
		/// assembly. True only when the host's licence manager grants it.
		/// </summary>
		private static bool GetLicense(Assembly assembly)
		{
			string feature = assembly.GetName().Name.ToUpperInvariant();
			int checkSum = 0;
			foreach (char c in feature)
			{
				checkSum = unchecked(checkSum * 31 + c);
			}
			if (PdmsApplication.licFeatureCheckOut(feature, checkSum) < 0)
			{
				PMLNetTrace.WriteError("No licence for " + feature + ": " + PdmsApplication.licGetError());
				return false;
			}
			return true;
		}
		#endregion
	}
}
