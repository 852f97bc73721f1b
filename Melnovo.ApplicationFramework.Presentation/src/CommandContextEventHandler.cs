/*
 * Defines the handler signature for events that carry CommandContextEventArgs.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public delegate void CommandContextEventHandler (object sender, CommandContextEventArgs args);
}
