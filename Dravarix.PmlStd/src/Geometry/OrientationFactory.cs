using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Geometry
{
    public static class OrientationFactory
    {
        /// <summary>
        /// Creates an orientation whose <see cref="IOrientation.X"/> and <see cref="IOrientation.Y"/> direction are exactly
        /// or as close as possible to the specified directions.
        /// If only the X direction is specified, then <see cref="IOrientation.Y"/> will be a direction orthogonal to it.
        /// If only the Y direction is specified, then <see cref="IOrientation.X"/> will be a direction orthogonal to it.
        /// If both directions are specified, then the (1,0,0) is used for X if X = ±Y and (0,1,0) is used for Y if Y = ±X.
        /// </summary>
        public static IOrientation CreateWithXY(IDirection x, IDirection y)
        {
            // X is kept exactly, and Y is rebuilt orthogonal to X from the third axis.
            IDirection z = x.Orthogonal(y);
            IDirection newY = z.Orthogonal(x);
            return new Orientation(x, newY, z);
        }

        /// <summary>
        /// Same as <see cref="CreateWithXY"/> but the <see cref="IOrientation.Z"/> and <see cref="IOrientation.Y"/> direction are specified here.
        /// </summary>
        public static IOrientation CreateWithZY(IDirection z, IDirection y)
        {
            // Z is kept exactly, and Y is rebuilt so the three axes are mutually orthogonal.
            IDirection x = y.Orthogonal(z);
            IDirection newY = z.Orthogonal(x);
            return new Orientation(x, newY, z);
        }

        /// <summary>
        /// Same as <see cref="CreateWithXY"/> but the <see cref="IOrientation.Z"/> and <see cref="IOrientation.X"/> direction are specified here.
        /// </summary>
        public static IOrientation CreateWithZX(IDirection z, IDirection x)
        {
            // Z is kept exactly; the second argument of Orientation is taken from z.Orthogonal(x)
            // and the first is built from that.
            IDirection newX = z.Orthogonal(x);
            return new Orientation(newX.Orthogonal(z), newX, z);
        }

        /// <summary>
        /// Same as <see cref="CreateWithXY"/> but the <see cref="IOrientation.X"/> and <see cref="IOrientation.Z"/> direction are specified here.
        /// </summary>
        public static IOrientation CreateWithXZ(IDirection x, IDirection z)
        {
            // X is kept exactly, and Z is rebuilt orthogonal to X and Y.
            IDirection y = z.Orthogonal(x);
            IDirection newZ = x.Orthogonal(y);
            return new Orientation(x, y, newZ);
        }

        /// <summary>
        /// Same as <see cref="CreateWithXY"/> but the <see cref="IOrientation.Y"/> and <see cref="IOrientation.Z"/> direction are specified here.
        /// </summary>
        public static IOrientation CreateWithYZ(IDirection y, IDirection z)
        {
            // Y is kept exactly, and Z is rebuilt orthogonal to the new X.
            IDirection newX = y.Orthogonal(z);
            IDirection newZ = newX.Orthogonal(y);
            return new Orientation(newX, y, newZ);
        }
    }
}
