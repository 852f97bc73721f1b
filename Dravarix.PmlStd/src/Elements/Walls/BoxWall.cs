/*
 * Treats a box element as a wall with six faces and picks the face that a line hits closest to a
 * point on the camera side. Each side's plane is intersected and bounded by the face's containment
 * test, misses are dropped, and the remaining hits are ranked by distance.
 */
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;
using Melnovo.Core.Database;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Dravarix.PmlStd.Elements.Walls
{
    internal class BoxWall : AbstractWall
    {
        private IBox BoxElement { get; set; }

        public override IElement Element { get { return this.BoxElement; } }

        /// <summary>
        /// A new face object is built for each side on every enumeration, in the same side order as
        /// the intersection tests.
        /// </summary>
        protected override IEnumerable<IWallFace> Faces
        {
            get
            {
                yield return new BoxWallFace(this.BoxElement, BoxSide.PositiveX);
                yield return new BoxWallFace(this.BoxElement, BoxSide.NegativeX);
                yield return new BoxWallFace(this.BoxElement, BoxSide.PositiveY);
                yield return new BoxWallFace(this.BoxElement, BoxSide.NegativeY);
                yield return new BoxWallFace(this.BoxElement, BoxSide.PositiveZ);
                yield return new BoxWallFace(this.BoxElement, BoxSide.NegativeZ);
            }
        }

        internal BoxWall(IBox box)
        {
            if (box == null) throw new ArgumentNullException("box");
            BoxElement = box;
        }

        public override PickedWallFace Intersection(IUnboundedLine line, IDirection cameraDirection)
        {
            PickedWallFace result = null;
            // The result stays null when no face is hit, so callers get null for a miss. Because
            // the comparison is strict, a tie keeps the earlier side.
            double nearestDistance = double.PositiveInfinity;
            // The line's nearest point to the box position is moved by minus the summed lengths
            // along the camera direction. For lengths 100, 200 and 300, that puts the reference
            // point 600 units against the camera direction.
            IPosition start = line.NearestPointTo(BoxElement.Position).Offset(cameraDirection, -(BoxElement.XLength + BoxElement.YLength + BoxElement.ZLength));
            IEnumerable<PickedWallFace> intersections = Intersections(line);
            foreach (var intersection in intersections)
            {
                double distance = start.Distance(intersection.Position);
                if (distance < nearestDistance)
                {
                    result = intersection;
                    nearestDistance = distance;
                }
            }

            return result;
        }

        private IEnumerable<PickedWallFace> Intersections(IUnboundedLine line)
        {
            // Sides the line misses come back as null and are filtered out here.
            return SixIntersections(line).Where(p => p != null);
        }

        private IEnumerable<PickedWallFace> SixIntersections(IUnboundedLine line)
        {
            yield return IntersectFace(BoxSide.PositiveX, line);
            yield return IntersectFace(BoxSide.NegativeX, line);
            yield return IntersectFace(BoxSide.PositiveY, line);
            yield return IntersectFace(BoxSide.NegativeY, line);
            yield return IntersectFace(BoxSide.PositiveZ, line);
            yield return IntersectFace(BoxSide.NegativeZ, line);
        }

        private PickedWallFace IntersectFace(BoxSide side, IUnboundedLine line)
        {
            var face = new BoxWallFace(this.BoxElement, side);

            IPosition p = line.IntersectionOrNull(face.Plane);
            if (p == null) return null;

            // Because the plane is unbounded, the hit only counts if the face's Contains test
            // accepts the point's offset from the plane.
            if (!face.Contains(face.Plane.NearestOffsetTo(p))) return null;

            return new PickedWallFace(face, p);
        }

        public override string ToString()
        {
            // string.Concat with one object gives an empty string for null and the object's
            // ToString otherwise.
            return string.Concat(this.Element);
        }
    }
}
