namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    /// <summary>
    /// A generic section (GENSEC) whose path is held in a spine.
    /// </summary>
    public interface IStructuralGenericSection : ISectionLike
    {
    }
}
