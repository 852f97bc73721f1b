/*
 * Defines an abstract message with a type, description, date and details. Its static factory and
 * cache flush both forward to one shared instance that a subclass supplies.
 */
using System;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Utilities.Messaging
{
	public abstract class PdmsOutput
	{
		public abstract string Type { get; }
		public abstract string Description { get; }
		public abstract DateTime Date { get; }
		public abstract string Details { get; }
		public abstract void Send();
        protected abstract PdmsOutput internalCreateOutput(string type, string description, string details);
		protected abstract void internalFlushMessageCache();
		
		static public PdmsOutput CreateOutput(string type, string description, string details) 
		{
			return internalPdmsOutput.internalCreateOutput(type, description, details);
		}


		static public void FlushMessageCache() 
		{
			internalPdmsOutput.internalFlushMessageCache();
		}

	    /// <summary>
	    /// Shared by every subclass; CreateOutput and FlushMessageCache both call through it, so a
	    /// subclass must assign it before either is used.
	    /// </summary>
	    protected static PdmsOutput internalPdmsOutput;
	}
}
