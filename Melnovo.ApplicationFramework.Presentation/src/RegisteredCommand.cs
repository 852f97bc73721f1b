namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// Base of what the host registers under a key with a command, such as a ribbon tab.
    /// Subclasses declare their own members.
    /// </summary>
    public abstract class RegisteredCommand { }
}
