/*
 * Declares the design world root, which can create site elements.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    public interface IDesignWorld : IWorld
    {
        ISite CreateSite();
    }
}
