namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    /// <summary>
    /// A screed (SCREED).
    /// </summary>
    public interface IScreed : IPanelLike
    {
    }
}
