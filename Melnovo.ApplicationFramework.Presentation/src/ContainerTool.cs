namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// A tool that RootToolsCollection.AddContainerTool creates. Its members come from Tool.
    /// </summary>
    public abstract class ContainerTool : Tool { }
}
