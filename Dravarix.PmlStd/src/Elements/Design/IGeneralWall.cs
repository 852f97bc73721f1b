namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    /// <summary>
    /// A general wall (GWALL).
    /// </summary>
    public interface IGeneralWall : IPanelLike
    {
    }
}
