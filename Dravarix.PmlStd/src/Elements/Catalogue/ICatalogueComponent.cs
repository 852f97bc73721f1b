/*
 * Extends the specification-component shape with a generic type and a structural pointset.
 */
namespace Dravarix.PmlStd.Elements.Catalogue
{
    public interface ICatalogueComponent : ISpecificationComponentLike
    {
        string GenericType { get; }
        IStructuralPointset StructuralPointset { get; }
    }
}
