/*
 * Defines the handler signature for events that carry GalleryToolItemEventArgs.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
	public delegate void GalleryToolItemEventHandler(object sender, GalleryToolItemEventArgs args);
}
