namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// A tool that RootToolsCollection.AddTaskPaneTool creates. Its members come from Tool.
    /// </summary>
    public abstract class TaskPaneTool : Tool { }
}
