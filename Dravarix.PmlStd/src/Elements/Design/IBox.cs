/*
 * Declares an oriented element with settable X, Y and Z lengths.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    public interface IBox : IOrientedElement
    {
        double XLength { get; set; }
        double YLength { get; set; }
        double ZLength { get; set; }
    }
}
