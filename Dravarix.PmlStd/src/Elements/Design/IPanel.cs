namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    /// <summary>
    /// A panel (PANEL).
    /// </summary>
    public interface IPanel : IPanelLike
    {
    }
}
