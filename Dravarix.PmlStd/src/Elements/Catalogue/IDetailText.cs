namespace Dravarix.PmlStd.Elements.Catalogue
{
    /// <summary>
    /// A detail text (SDTEXT) of the catalogue.
    /// </summary>
    public interface IDetailText : IElement
    {
    }
}
