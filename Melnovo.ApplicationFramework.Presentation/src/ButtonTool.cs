namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// A tool that RootToolsCollection.AddButtonTool creates. Its members come from Tool.
    /// </summary>
    public abstract class ButtonTool : Tool { }
}
