/*
 * Adds a detail-text reference and a comment to the specification-component shape.
 */
namespace Dravarix.PmlStd.Elements.Catalogue
{
    public interface ISpecificationComponent : ISpecificationComponentLike
    {
        IDetailText DetRef { get; }
        string Comment { get; }
    }
}
