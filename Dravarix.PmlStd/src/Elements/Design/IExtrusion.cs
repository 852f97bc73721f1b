/*
 * Declares an oriented element with a settable height.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Geometry;
    using Dravarix.PmlStd.Elements.Helper;

    public interface IExtrusion : IOrientedElement
    {
        double Height { get; set; }
    }
}
