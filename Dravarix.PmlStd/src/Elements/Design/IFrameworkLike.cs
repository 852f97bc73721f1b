/*
 * Declares section creation from start and end positions plus a top direction. Two obsolete
 * methods with the same parameters remain for older callers, and both point to CreateSection as
 * their replacement.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;
    
    using System;

    using Dravarix.PmlStd.Geometry;

    public interface IFrameworkLike
        : IElement
    {
        [Obsolete("CreateStructuralSection is deprecated, please use CreateSection instead.")]
        IStructuralSection CreateStructuralSection(IPosition start, IPosition end, IDirection topDirection);

        [Obsolete("CreateStraightGenericSection is deprecated, please use CreateSection instead.")]
        IStraightStructuralGenericSection CreateStraightGenericSection(IPosition start, IPosition end, IDirection topDirection);

        ISectionLike CreateSection(IPosition start, IPosition end, IDirection topDirection);
    }
}
