/*
 * Common base for wall faces: it stores the owning element, rejecting null, and leaves the plane,
 * nearest-point and containment logic to subclasses.
 */
using System;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Walls
{
    internal abstract class BaseWallFace : IWallFace
    {
        public IElement Element { get; private set; }

        public abstract IOrientedPlane Plane { get; }

        protected BaseWallFace(IElement element) {
            if (element == null) { throw new ArgumentNullException("element"); }

            Element = element;
        }

        public abstract IPosition GetNearestPointTo(IPosition position);

        public abstract bool Contains(IXYPosition pointOnPlane);
    }
}
