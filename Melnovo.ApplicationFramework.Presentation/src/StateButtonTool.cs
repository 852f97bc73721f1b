namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// A tool that RootToolsCollection.AddStateButtonTool creates. Its members come from Tool.
    /// </summary>
    public abstract class StateButtonTool : Tool { }
}
