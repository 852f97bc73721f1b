/*
 * Shared shape for catalogue and specification components: reference properties, a catalogue
 * reference and a parameter array.
 */
namespace Dravarix.PmlStd.Elements.Catalogue
{
    using Dravarix.PmlStd.Elements.Helper;

    public interface ISpecificationComponentLike : IElement
    {
        IReferenceProperties ReferenceProperties { get; }
        ICatalogueComponent CatRef { get; }
        double[] Parameters { get; }
    }
}
