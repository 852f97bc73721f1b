namespace Melnovo.Core.PMLNet
{
	#region PMLNetType
	/// <summary>
	/// The PML type of a .NET argument. Types below 8 are PML's own; from 8 on they number the
	/// classes that LoadAssembly registered.
	/// </summary>
	public enum PMLNetType
	{
		PML_UNKNOWN = 0,
		PML_BOOLEAN = 1,
		PML_DOUBLE = 2,
		PML_INT = 3,
		PML_STRING = 4,
		PML_ARRAY = 5
	}
	#endregion
}
