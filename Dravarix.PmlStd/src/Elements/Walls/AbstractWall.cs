/*
 * Base for treating an element as a wall made of faces. Subclasses supply the element, the face
 * sequence and the line-picking logic, while the face searches here run over Faces. Faces is read
 * again on every search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Walls
{
    internal abstract class AbstractWall : IWall
    {
        public abstract IElement Element { get; }

        protected abstract IEnumerable<IWallFace> Faces { get; }

        public IWallFace FindNearestFace(IPosition pointOnFace)
        {
            if (pointOnFace == null) { throw new ArgumentNullException("pointOnFace"); }

            // Picks the face whose nearest point is closest; for example, with distances of 5 and
            // 20, the first face wins.
            return Faces.MinimumBy(face => face.GetNearestPointTo(pointOnFace).Distance(pointOnFace));
        }

        public IWallFace FindFaceWithNormalDirection(IDirection direction)
        {
            if (direction == null) { throw new ArgumentNullException("direction"); }

            // Returns the first face whose normal lies within the default angle tolerance, or null
            // if none does.
            return Faces.FirstOrDefault(f => f.Plane.NormalDirection.IsAlmostSame(direction, Constants.DefaultAngleTolerance));
        }

        public abstract PickedWallFace Intersection(IUnboundedLine line, IDirection cameraDirection);
    }
}
