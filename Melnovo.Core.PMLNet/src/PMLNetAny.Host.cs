namespace Melnovo.Core.PMLNet
{
	#region PMLNetAny
	/// <summary>
	/// The half of PMLNetAny that the host's native part held: it reaches the PML object through
	/// the host's PMLNetObjectProvider.
	/// </summary>
	public partial class PMLNetAny
	{
		private static PMLNetObjectProvider Objects
		{
			get { return PMLNetObjectProvider.internalPMLNetObjectProvider; }
		}

		// the result is a real
		public bool invokeMethod(string methodName, object[] args,
			int nargs, PMLNetReal result, bool saveLastError, bool loadCallstack)
		{
			object val = null;
			if (!invokeMethod(methodName, args, nargs, ref val, saveLastError, loadCallstack))
			{
				return false;
			}
			result.mValue = (double)val;
			return true;
		}

		public bool invokeMethod(string methodName, object[] args,
			int nargs, ref object result, bool saveLastError, bool loadCallstack)
		{
			if (loadCallstack)
				LoadCallstack();
			return Objects.internalInvokeMethod(m_token, methodName, args, nargs, ref result, saveLastError);
		}

		// internal delete: a temporary object is released once; a global one stays
		private void internalDelete()
		{
			if (!m_disposed && !m_global)
				Objects.internalDelete(m_token);
			m_disposed = true;
		}

		public string type()
		{
			return Objects.internalType(m_token);
		}

		public bool getStructureMember(string name, ref object val)
		{
			return Objects.internalGetMember(m_token, name, ref val);
		}

		public void setStructureMember(string name, string val)
		{
			Objects.internalSetMember(m_token, name, val);
		}

		public void setStructureMember(string name, double val)
		{
			Objects.internalSetMember(m_token, name, val);
		}

		public void setStructureMember(string name, bool val)
		{
			Objects.internalSetMember(m_token, name, val);
		}

		public void setMemberValue(string name, double val)
		{
			Objects.internalSetMember(m_token, name, val);
		}

		/// <summary>
		/// A new temporary PML object of the given type, released by Dispose.
		/// </summary>
		public static PMLNetAny newTemporary(string type, object[] args, int nargs)
		{
			return new PMLNetAny(Objects.internalNewTemporary(type, args, nargs), false);
		}

		/// <summary>
		/// The global variable of that name, or null when there is none.
		/// </summary>
		public static PMLNetAny getGlobalVariable(string name)
		{
			int token = Objects.internalGetGlobalVariable(name);
			return token < 0 ? null : new PMLNetAny(token, true);
		}
	}
	#endregion
}
