namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// The application menu of the ribbon. The host supplies it.
    /// </summary>
    public abstract class ApplicationMenuBar { }
}
