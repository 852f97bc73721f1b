/*
 * Wraps an integer token, optionally flagged global, that is used to invoke named methods. The
 * shorter invokeMethod overloads forward to fuller overloads with a final true argument, and the
 * ref overload without saveLastError passes false for it. Dispose(true) runs internalDelete and
 * then suppresses finalization.
 */
using System;

namespace Melnovo.Core.PMLNet
{
	#region PMLNetAny
	public unsafe partial class PMLNetAny : IDisposable
	{
		internal bool m_disposed;
		internal bool m_global;
		/// <summary>
		/// Returned by token(); it stays 0 when the default constructor is used.
		/// </summary>
		int m_token;

		// load the callstack
		public bool invokeMethod(string methodName, object[] args,
			int nargs, PMLNetReal result, bool saveLastError)
		{
			return invokeMethod(methodName, args, nargs, result, saveLastError, true);
		}

		// load the callstack
		public bool invokeMethod(string methodName, object[] args,
			int nargs, ref object result, bool saveLastError)
		{
			return invokeMethod(methodName, args, nargs, ref result, saveLastError, true);
		}

		// load only method name onto the callstack - primarily for global PMLNetAny
		public bool invokeMethod(string methodName, object[] args,
			int nargs, ref object result)
		{
			return invokeMethod(methodName, args, nargs, ref result, false, true);
		}

		public int token()
		{
			return(m_token);
		}

		private void LoadCallstack()
		{
		}

		// default constructor
		internal PMLNetAny()
		{
			m_disposed = false;
			m_global = false;
			m_token = 0;
		}
		#region Construction
		// global method constructor
		internal PMLNetAny(int token, bool global)
		{
			m_disposed = false;
			m_global = global;
			m_token = token;
		}

		#endregion
		#region IDisposable Members
		/// <summary>
		/// Only the disposing path runs internalDelete; a call with disposing false does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// internal delete
			if (disposing)
				internalDelete();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}


		#endregion
	}
	#endregion
}
