namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// A tool that RootToolsCollection.AddCommandBarMenuTool creates. Its members come from Tool.
    /// </summary>
    public abstract class CommandBarMenuTool : Tool { }
}
