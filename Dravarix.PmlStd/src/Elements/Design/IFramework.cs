/*
 * Adds creation of a sub-framework to the framework shape.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Geometry;

    public interface IFramework : IFrameworkLike
    {
        ISubFramework CreateSubFramework();
    }
}
