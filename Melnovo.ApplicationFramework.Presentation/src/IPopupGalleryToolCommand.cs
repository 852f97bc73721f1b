/*
 * A contract for commands that respond to previewing or clicking a gallery item by key.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
    public interface IPopupGalleryToolCommand
    {
        void ExecuteToolItemPreview(string key);

        void ExecuteToolItemClick(string key);
    }
}
