/*
 * A contract for objects that expose a ToolsCollection.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
    public interface IToolCollection
    {
        ToolsCollection Tools { get; }
    }
}
