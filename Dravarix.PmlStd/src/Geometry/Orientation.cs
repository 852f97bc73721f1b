using System;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     An Orientation combines three directions to represent the orientation of a place in space.
    /// </summary>
    public class Orientation : IOrientation
    {
        /// <summary>
        ///     Gets the X direction of <c>this</c> Orientation.
        /// </summary>
        public IDirection X { get; private set; }

        /// <summary>
        ///     Gets the Y direction of <c>this</c> Orientation.
        /// </summary>
        public IDirection Y { get; private set; }

        /// <summary>
        ///     Gets the Z direction of <c>this</c> Orientation.
        /// </summary>
        public IDirection Z { get; private set; }

        /// <summary>
        /// All three directions are required, and each pair must pass IsOrthogonalTo with its
        /// default tolerance. Handedness is not checked here.
        /// </summary>
        internal Orientation(IDirection x, IDirection y, IDirection z)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }
            if (y == null)
            {
                throw new ArgumentNullException("y");
            }
            if (z == null)
            {
                throw new ArgumentNullException("z");
            }
            // Three separate checks name the offending pair in the message, which makes a bad
            // input easier to trace.
            if (!x.IsOrthogonalTo(y))
            {
                throw new ArgumentException("Direction x is not orthogonal to y");
            }
            if (!x.IsOrthogonalTo(z))
            {
                throw new ArgumentException("Direction x is not orthogonal to z");
            }
            if (!y.IsOrthogonalTo(z))
            {
                throw new ArgumentException("Direction y is not orthogonal to z");
            }

            X = x;
            Y = y;
            Z = z;
        }

        /// <inheritdoc />
        public IOrientation Rotate(IDirection axis, double degrees)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            // The rotation is done on a fresh engine orientation built from this one. This
            // instance keeps its axes and a new orientation is returned.
            var pdmsOrientation = this.ToPdmsOrientation();
            pdmsOrientation.Rotate(axis.ToPdmsDirection(), degrees);

            return pdmsOrientation.ToIOrientation();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Only Y and Z are written. ToPdmsOrientation parses this text, so changing the format
            // breaks conversion back to the engine type.
            return string.Format("Y is {0} and Z is {1}", Y, Z);
        }
    }
}
