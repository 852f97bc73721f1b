/*
 * Declares an oriented element with a settable diameter and height.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    public interface ICylinder : IOrientedElement
    {
        double Diameter { get; set; }
        double Height { get; set; }
    }
}
