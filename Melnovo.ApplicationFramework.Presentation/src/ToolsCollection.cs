namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// The tools of a menu, gallery, tab group or toolbar. The host supplies it.
    /// </summary>
    public abstract class ToolsCollection { }
}
