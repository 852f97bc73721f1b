namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// The items of a list tool. The host supplies it.
    /// </summary>
    public abstract class ValueList { }
}
