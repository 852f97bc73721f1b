using System;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    /// Wraps the host direction operations and converts to and from its types.
    /// </summary>
    public static class DirectionExtensions
    {
        /// <summary>
        /// Projects this direction onto the specified plane.
        /// </summary>
        public static IDirection ProjectedOn(this IDirection direction, IPlane plane)
        {
            if (direction == null)
            {
                throw new ArgumentNullException(nameof(direction));
            }
            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            // A direction parallel to the normal projects to a single point, which has no
            // direction.
            if (direction.IsSameOrOppositePml(plane.NormalDirection))
            {
                throw new ArgumentException("The plane's normal direction is parallel to this direction.", nameof(plane));
            }

            // Any orientation with the plane's normal direction as its Z axis does fine.
            IOrientation xzPlaneOrientation = OrientationFactory.CreateWithZY(plane.NormalDirection, direction);
            // With Z as the normal, the rebuilt Y stays in the plane and as close as possible to
            // the input direction, which is its projection.
            return xzPlaneOrientation.Y;
        }

        /// <summary>
        /// Rotates this direction around the <c>crossDirection</c> by a given amount of <c>degrees</c>.
        /// This means the angle between the two directions will be changed.
        /// The rotation will be normalized so that the acute angle is changed, i.e. you cannot increase
        /// the angle above 90°. Use a negative value to decrease the angle.
        /// </summary>
        /// <remarks>
        /// This is basically the same as <see cref="IDirection.RotateAbout"/> but fixes a PDMS bug
        /// where the angle is progressively increased instead of reducing it.
        /// </remarks>
        public static IDirection RotateTowards(this IDirection baseDirection, IDirection rotationDirection, double degrees)
        {
            // Also avoids exceptions if both directions are parallel
            if (degrees % 360 == 0)
            {
                return baseDirection;
            }

            // A host copy is rotated in place, so the input direction is not modified.
            Melnovo.Core.Geometry.Direction direction = baseDirection.ToPdmsDirection();
            direction.RotateTowards(rotationDirection.ToPdmsDirection(), degrees);
            return direction.ToIDirection();
        }

        /// <summary>
        /// Rotates this direction around the <c>crossDirection</c> by a given amount of <c>degrees</c>.
        /// This means the angle between this direction and the <c>crossDirection</c> will be changed.
        /// Use a negative value to decrease the angle.
        /// This is just distinct to <see cref="RotateTowards"/> for negative angles between 0° and -90°.
        /// </summary>
        /// <remarks>
        /// This is basically the same as <see cref="IDirection.RotateAbout"/> with a workaround for an
        /// incorrect PDMS check.
        /// </remarks>
        public static IDirection RotateAbout(this IDirection baseDirection, IDirection rotationCenterDirection, double degrees)
        {
            // Also avoids an exception if both directions are parallel
            if (degrees % 360 == 0)
            {
                return baseDirection;
            }

            Melnovo.Core.Geometry.Direction direction = baseDirection.ToPdmsDirection();
            direction.RotateAbout(rotationCenterDirection.ToPdmsDirection(), degrees);
            return direction.ToIDirection();
        }

        internal static IDirection ToIDirection(this Melnovo.Core.Geometry.Direction direction)
        {
            return new Direction(direction.East, direction.North, direction.Up);
        }

        internal static Melnovo.Core.Geometry.Direction ToPdmsDirection(this IDirection direction)
        {
            // East, North and Up map to X, Y and Z in that order.
            Melnovo.Core.Geometry.Direction result = Melnovo.Core.Geometry.Direction.Create();
            result.East = direction.X;
            result.North = direction.Y;
            result.Up = direction.Z;
            return result;
        }

        internal static IDirection ToIDirection(this Melnovo.Core.Maths.Geometry.D3Vector original)
        {
            return new Direction(original.X, original.Y, original.Z);
        }

        /// <summary>
        /// Calculates the midway direction between two given directions.
        /// If the given directions are opposite, the method will return the first direction.
        /// </summary>
        public static IDirection Midway(this IDirection direction, IDirection other)
        {
            // Both directions go through the host type and the result comes back as a new
            // direction.
            return direction.ToPdmsDirection().Midway(other.ToPdmsDirection()).ToIDirection();
        }

        /// <summary>
        /// Creates a plane with the specified normal direction and anchor position.
        /// </summary>
        public static IPlane AsPlaneAt(this IDirection normalDirection, IPosition anchor)
        {
            return new Plane(anchor, normalDirection);
        }

        internal static Melnovo.Core.Maths.Geometry.D3Vector ToD3Vector(this IDirection direction)
        {
            return Melnovo.Core.Maths.Geometry.D3Vector.Create(direction.X, direction.Y, direction.Z);
        }
    }
}
