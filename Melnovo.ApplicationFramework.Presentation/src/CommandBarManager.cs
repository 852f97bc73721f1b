namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// The command bars of an MDI window. The host supplies it.
    /// </summary>
    public abstract class CommandBarManager { }
}
