/*
 * Describes a catalogue specification element with a description and a way to list all its
 * specification components.
 */
namespace Dravarix.PmlStd.Elements.Catalogue
{
    using System.Collections.Generic;

    public interface ICatalogueSpecification : IElement
    {
        string Description { get; }
        IEnumerable<ISpecificationComponent> FindAllComponents();
    }
}
