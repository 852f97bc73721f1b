/*
 * Holds process-wide static lists of output and update callbacks; registering only appends, with
 * no duplicate check.
 */
using System.Collections;

namespace Melnovo.Core.Utilities.Messaging
{
	public abstract class PdmsOutputEvents
	{
		public delegate void OutputListener(PdmsOutput message);
		public delegate void UpdateListener();

		public static void AddOutputListener(OutputListener listener) 
		{
			_outputListeners.Add(listener);
		}


		public static void AddUpdateListener(UpdateListener listener) 
		{
			_updateListeners.Add(listener);
		}

		/// <summary>
		/// An untyped ArrayList, so entries come back as object and must be cast to OutputListener
		/// before they are invoked.
		/// </summary>
		protected static ArrayList _outputListeners = new ArrayList();
		protected static ArrayList _updateListeners = new ArrayList();
	}
}
