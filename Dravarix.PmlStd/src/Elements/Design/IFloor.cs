namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    /// <summary>
    /// A floor (FLOOR).
    /// </summary>
    public interface IFloor : IPanelLike
    {
    }
}
