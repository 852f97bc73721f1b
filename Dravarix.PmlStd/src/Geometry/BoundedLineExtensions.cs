using Dravarix.PmlStd.Geometry;
using System;
using System.Linq;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    /// Line distance functions for lines that are backed by PDMS.
    /// </summary>
    public static class BoundedLineExtensions
    {
        /// <summary>
        /// Returns a distance of the nearest point of the specified position on a line from the start of the line.
        /// The result is negative, if the nearest point is located before the starting point.
        /// </summary>
        public static double DirectedDistance(this IBoundedLine line, IPosition position)
        {
            // The distance is measured along the infinite line, so points beyond either end still
            // get a value.
            return line.ToUnboundedLine().DirectedDistance(position);
        }

        /// <summary>
        /// Returns a distance of the nearest point of another line from the start of the line.
        /// The result is negative, if the nearest point is located before the starting point.
        /// </summary>
        public static double DirectedDistance(this IBoundedLine boundedLine, IUnboundedLine otherLine)
        {
            return boundedLine.ToUnboundedLine().DirectedDistance(otherLine);
        }

        /// <summary>
        /// Projects this line onto a plane by orthogonally projecting its start and its end.
        /// </summary>
        public static IBoundedLine ProjectedOn(this IBoundedLine line, IPlane plane)
        {
            // Each end is projected separately, so a line parallel to the normal would become a
            // single point and is rejected.
            if (line == null)
            {
                throw new ArgumentNullException(nameof(line));
            }
            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            if (line.Direction.IsSameOrOppositePml(plane.NormalDirection))
            {
                throw new ArgumentException("The plane's normal direction is parallel to the line direction.", nameof(plane));
            }

            return new BoundedLine(plane.NearestPointTo(line.Start), plane.NearestPointTo(line.End));
        }
    }
}
