using System;
using System.Collections;

namespace Melnovo.Core.PMLNet
{
	#region PMLNetCallback
	/// <summary>
	/// The PML interpreter's entry for .NET events, as its native side hands it to
	/// PMLNetDelegate.SetCallback: a GCHandle of the Handler that runs the PML callback method of
	/// the callback token with the event's arguments.
	/// </summary>
	public struct PMLNetCallback
	{
		public delegate void Handler(int callbackToken, string callbackMethod, ArrayList args);

		public IntPtr handler;
	}
	#endregion
}
