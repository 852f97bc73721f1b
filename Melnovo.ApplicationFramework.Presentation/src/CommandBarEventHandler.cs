/*
 * Defines the handler signature for events that carry CommandBarEventArgs.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public delegate void CommandBarEventHandler (object sender, CommandBarEventArgs args);
}
