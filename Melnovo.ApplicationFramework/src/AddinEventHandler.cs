namespace Melnovo.ApplicationFramework
{
    /// <summary>
    /// Handler signature for the add-in manager's events. The add-in arrives in AddinEventArgs.
    /// </summary>
    public delegate void AddinEventHandler(object sender, AddinEventArgs e);
}
