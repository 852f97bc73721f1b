namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// The main window's status bar. The host supplies it.
    /// </summary>
    public abstract class StatusBar { }
}
