namespace Dravarix.PmlStd.Elements.Catalogue
{
    /// <summary>
    /// A structural pointset (PTSSET) of the catalogue.
    /// </summary>
    public interface IStructuralPointset : IElement
    {
    }
}
