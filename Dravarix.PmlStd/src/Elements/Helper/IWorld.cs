namespace Dravarix.PmlStd.Elements.Helper
{
    /// <summary>
    /// A world, the top element of a database.
    /// </summary>
    public interface IWorld : IElement
    {
    }
}
