using System;

namespace Melnovo.Pdms.Graphics
{
	/// <summary>
	/// An event type enum used by DrawListEventArgs. Describes the type of change
	/// that has occurred to the DrawList.
	/// </summary>
	public enum DrawListChange
	{
		/// <summary>
		/// No change.
		/// </summary>
		None,
		
		/// <summary>
		/// A change to the visual properties of DrawListMembers.
		/// </summary>
		Visual,
		
		/// <summary>
		/// An addition or removal of items to the DrawList.
		/// </summary>
		Members,
		
		/// <summary>
		/// The graphical selection has changed.
		/// </summary>
		Graphics,
	}

	/// <summary>
	/// EventArgs Delegate
	/// </summary>
	public delegate void DrawListEventHandler(object sender, DrawListEventArgs e);

	/// <summary>
	/// DrawListEventArgs.
	/// </summary>
	public class DrawListEventArgs : EventArgs
	{
		/// <summary>
		/// Set only in the constructor and exposed read-only, so all handlers see the same value.
		/// </summary>
		private DrawListChange _eventType;

		/// <summary>
		/// Constructs a DrawListEventArgs object with the specified type of change.
		/// </summary>
		/// <param name="eventType">The type of change.</param>
		public DrawListEventArgs(DrawListChange eventType)
		{
			_eventType = eventType;
		}

		/// <summary>
		/// Tells handlers which kind of change occurred. None means nothing changed.
		/// </summary>
		public DrawListChange EventType
		{
			get { return _eventType; }
		}
	}
}
