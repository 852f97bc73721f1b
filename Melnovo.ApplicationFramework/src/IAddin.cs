namespace Melnovo.ApplicationFramework
{
    /// <summary>
    /// The interface through which an add-in is reached by name (AddinManager.GetInterfaceAddin).
    /// Callers cast it to the add-in's own interface.
    /// </summary>
    public interface IAddin
    {
    }
}
