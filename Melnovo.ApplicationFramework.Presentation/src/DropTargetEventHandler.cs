using System;

namespace Melnovo.ApplicationFramework.Presentation
{
	/// <summary>
	/// EventHandler for the <see ref="ToolsCollection.DropTargetMouseUp"/> events.
	/// </summary>
	/// <param name="sender">The object which raised the event.</param>
	/// <param name="args"><see ref="DropTargetEventArgs"/> containing the information
	/// relevant to the mouse event and target Tool.</param>
	public delegate void DropTargetEventHandler(object sender,DropTargetEventArgs args);
}
