namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    /// <summary>
    /// A wall (WALL) whose path is held in a spine.
    /// </summary>
    public interface IWallElement : ICatalogueDefinedElement
    {
    }
}
