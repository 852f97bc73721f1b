using System;
using System.Runtime.InteropServices;

namespace Melnovo.Core.PMLNet
{
	#region PMLNetClass
	/// <summary>
	/// The PML interpreter's descriptor of a loaded class, which it allocates from the process heap
	/// and hands back to PMLNetEngine.DestructClass.
	/// </summary>
	public struct PMLNetClass
	{
		public int type;
	}

	/// <summary>
	/// The native globals that release a class descriptor.
	/// </summary>
	internal static unsafe class Module1
	{
		// empties the descriptor
		internal static void DestroyClass(PMLNetClass* pmlClass)
		{
			pmlClass->type = 0;
		}

		// frees the descriptor's memory
		internal static void delete(PMLNetClass* pmlClass)
		{
			Marshal.FreeHGlobal((IntPtr)pmlClass);
		}
	}
	#endregion
}
