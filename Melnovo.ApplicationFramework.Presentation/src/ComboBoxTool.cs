namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// A tool that RootToolsCollection.AddComboBoxTool creates. Its members come from Tool.
    /// </summary>
    public abstract class ComboBoxTool : Tool { }
}
