namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// A tool that RootToolsCollection.AddTextBoxTool creates. Its members come from Tool.
    /// </summary>
    public abstract class TextBoxTool : Tool { }
}
