/*
 * A contract for a cancel control on a long operation, with its visibility, text and state,
 * blocking and message filtering.
 */
using System;
using System.ComponentModel;

namespace Melnovo.ApplicationFramework.Presentation
{
	public interface ICancelIndicator
	{
		bool CancelVisible { get; set; }

		bool CancelEnabled { get; set; }

		string CancelText { get; set; }

		bool Cancelled { get; set; }

		bool Block { get; set; }

		/// <summary>
		/// Being nullable, this flag has three states: true, false or unset.
		/// </summary>
		Nullable<bool> TopMostFlag { get; set; }

		/// <summary>
		/// Raised with the standard CancelEventArgs, so handlers can set Cancel.
		/// </summary>
		event CancelEventHandler CancelRequest;

        bool FilterMessages { get; set; }

	}
}
