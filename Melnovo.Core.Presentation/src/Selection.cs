using System;
using Melnovo.Core.Database;
using System.Collections.Generic;

namespace Melnovo.Core.Presentation
{
    /// <summary>
    /// Class storing SelectionChanged arguments.
    /// </summary>
    public class SelectionChangedArgs : EventArgs
    {
        /// <summary>
        /// Constructor initialising the event arguments from the input.
        /// </summary>
        /// <param name="sender">The sender to associate with the arguments.</param>
        /// <param name="selectedElements">The selected elements to associate with the arguments.</param>
        public SelectionChangedArgs(object sender, IEnumerable<DbElement> selectedElements)
        {
            // Sender is stored separately from the event source so the arguments can name the
            // originator of the change.
            Sender = sender;
            SelectedElements = selectedElements;
        }

        /// <summary>
        /// Gets the sender.
        /// </summary>
        public object Sender
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the selected elements.
        /// </summary>
        public IEnumerable<DbElement> SelectedElements
        {
            get;
            private set;
        }
    }
	
	/// <summary>
	/// Defines an interface exposing the selection.
	/// </summary>
	public abstract class Selection
	{
        /// <summary>
        /// The current selection.
        /// </summary>
		public static Selection CurrentSelection;
		
		/// <summary>
		/// Gets or sets the elements for the selection.
		/// </summary>
		public abstract Database.DbElement[] Members
		{
			get; set;
		}
		
		/// <summary>
		/// Backing delegate for the static SelectionChanged event, shared by every Selection
		/// instance.
		/// </summary>
		private static SelectionChangedEventHandler selectionChangedEventHandler;
		/// <summary>
		/// Define the SelectionChanged event.
		/// </summary>
		public static event SelectionChangedEventHandler SelectionChanged
		{
			// Lock-free add: combine with a snapshot and publish it only if no other thread
			// changed the field meanwhile, otherwise retry with the newer value.
			add
			{
				SelectionChangedEventHandler handler = selectionChangedEventHandler;
				SelectionChangedEventHandler compared;
				do
				{
					compared = handler;
					SelectionChangedEventHandler newValue = (SelectionChangedEventHandler) Delegate.Combine(compared, value);
					handler = System.Threading.Interlocked.CompareExchange(ref selectionChangedEventHandler, newValue, compared);
				}
				while((object)handler != (object)compared);
			}
			// Lock-free remove mirrors add; removing a handler that was never added leaves the
			// list unchanged and still ends the loop.
			remove
			{
				SelectionChangedEventHandler handler = selectionChangedEventHandler;
				SelectionChangedEventHandler compared;
				do
				{
					compared = handler;
					SelectionChangedEventHandler newValue = (SelectionChangedEventHandler) Delegate.Remove(compared, value);
					handler = System.Threading.Interlocked.CompareExchange(ref selectionChangedEventHandler, newValue, compared);
				}
				while((object)handler != (object)compared);
			}
		}
	    
	    /// <summary>
	    /// Raise the SelectionChanged event.
	    /// </summary>
	    /// <param name="sender">Sender object</param>
	    /// <param name="e">Event arguments</param>
	    public static void RaiseSelectionChanged(object sender, SelectionChangedEventArgs e)
	    {
	    	// The field is read twice here, so a handler removed on another thread between the
	    	// check and the call can leave it null at the call.
	    	if (selectionChangedEventHandler != null)
	    	{
	    		// Handlers run on the caller's thread; an exception in one stops the handlers
	    		// after it.
	    		selectionChangedEventHandler(sender, e);
	    	}
	    }
	}
	
	/// <summary>
	/// SelectionChanged event arguments.
	/// </summary>
	public class SelectionChangedEventArgs : EventArgs
	{
        /// <summary>
        /// Default constructor.
        /// </summary>
		public SelectionChangedEventArgs()
		{
		}
	}
}
