namespace Dravarix.PmlStd.Elements.Design
{
    /// <summary>
    /// A sub-framework (SBFRAMEWORK) owned by a framework.
    /// </summary>
    public interface ISubFramework : IFrameworkLike
    {
    }
}
