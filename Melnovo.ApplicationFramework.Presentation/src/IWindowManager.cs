namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// What a library reads of the host's window manager, which it gets through
    /// DependencyResolver.GetImplementationOf&lt;IWindowManager&gt;().
    /// </summary>
    public interface IWindowManager
    {
        System.Windows.Forms.Form MainForm { get; }

        bool Enabled { get; }
    }
}
