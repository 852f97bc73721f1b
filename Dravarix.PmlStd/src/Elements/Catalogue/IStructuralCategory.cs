namespace Dravarix.PmlStd.Elements.Catalogue
{
    /// <summary>
    /// A structural category (STCATEGORY) of the catalogue.
    /// </summary>
    public interface IStructuralCategory : IElement
    {
    }
}
