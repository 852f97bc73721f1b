/*
 * Declares how a looked-up attribute accepts a computed getter, with one overload for string
 * results and one for double results.
 */
namespace Dravarix.PmlStd.Attributes
{
    using System;
    using Dravarix.PmlStd.Elements;

    public interface IAttribute
    {
        void RegisterPseudoAttribute(Func<IElement, string> handler);
        void RegisterPseudoAttribute(Func<IElement, double> handler);
    }
}
