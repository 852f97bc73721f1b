/*
 * Defines the handler signature for events that carry CommandEventArgs.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public delegate void CommandEventHandler (object sender, CommandEventArgs args);
}
