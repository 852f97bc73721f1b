using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Melnovo.Core.PMLNet
{
	#region Delegate
	// Provide .NET specific callback
	public class PMLNetDelegate : IDisposable
	{
		/// <summary>
		/// Handler signature: arguments arrive as an untyped ArrayList.
		/// </summary>
		public delegate void PMLNetEventHandler(ArrayList args);
		// internal data - callback method and name
		private string m_callbackMethod;
		private int m_callbackToken;
		// static PML.NET callback
		static unsafe private PMLNetCallback* m_callback;

		// constructor
		public PMLNetDelegate(int callbackToken, string callbackMethod)
		{
			// Values are stored as passed. Null names and duplicate tokens are not checked here.
			m_callbackMethod = callbackMethod;
			m_callbackToken = callbackToken;
		}

		private void CreateCallback()
		{
		}

		private void DeleteCallback()
		{
		}
		// static property to pass PML.NET callback pointer
		public static unsafe void SetCallback(PMLNetCallback* callback)
		{
			// m_callback is static, so one pointer is shared by every delegate, and each call
			// replaces the previous one.
			m_callback = callback;
		}
		// static property to access PML.NET callback pointer
		public static unsafe PMLNetCallback* callback()
		{
			return m_callback;
		}
		// the handler that PMLNetEngine.AddEventHandler subscribes: runs the PML callback method
		public unsafe void Callback(ArrayList args)
		{
			PMLNetCallback.Handler handler = (PMLNetCallback.Handler)GCHandle.FromIntPtr(m_callback->handler).Target;
			handler(m_callbackToken, m_callbackMethod, args);
		}

		#region IDisposable Members
		protected virtual void Dispose(bool disposing)
		{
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
