namespace Melnovo.Core.PMLNet
{
	#region PMLNetObjectProvider
	/// <summary>
	/// The PML interpreter's objects as PMLNetAny reaches them, each known by a token. The host
	/// assigns the instance when it starts.
	/// </summary>
	public abstract class PMLNetObjectProvider
	{
		protected internal static PMLNetObjectProvider internalPMLNetObjectProvider;

		/// <summary>
		/// Calls a method of the object; false when the call fails. With saveLastError the host
		/// reports the error.
		/// </summary>
		protected internal abstract bool internalInvokeMethod(int token, string methodName, object[] args, int nargs, ref object result, bool saveLastError);

		/// <summary>
		/// Releases the token of a temporary object.
		/// </summary>
		protected internal abstract void internalDelete(int token);

		/// <summary>
		/// The object's PML type name, e.g. "FORMAT".
		/// </summary>
		protected internal abstract string internalType(int token);

		/// <summary>
		/// A member of the object; false when it has none of that name.
		/// </summary>
		protected internal abstract bool internalGetMember(int token, string name, ref object val);

		protected internal abstract void internalSetMember(int token, string name, object val);

		/// <summary>
		/// Creates a temporary object of a PML type and gives its token.
		/// </summary>
		protected internal abstract int internalNewTemporary(string type, object[] args, int nargs);

		/// <summary>
		/// The token of a global variable, -1 when there is no such variable.
		/// </summary>
		protected internal abstract int internalGetGlobalVariable(string name);
	}
	#endregion
}
