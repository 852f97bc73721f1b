using System;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     A position in 3D space. X, Y and Z hold East, North and Up. Immutable once built, and equal to
    ///     any other <see cref="IPosition"/> with the same coordinates.
    /// </summary>
    public class Position : IPosition
    {
        /// <inheritdoc />
        public double X { get; private set; }

        /// <inheritdoc />
        public double Y { get; private set; }

        /// <inheritdoc />
        public double Z { get; private set; }

        public Position(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <inheritdoc />
        public double Distance(IPosition other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            return this.ToPdmsPosition().Distance(other.ToPdmsPosition());
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return this.ToPdmsPosition().ToString();
        }

        /// <summary>
        ///     Compares the coordinates exactly, with no tolerance.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as IPosition;
            return other != null && X == other.X && Y == other.Y && Z == other.Z;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        }
    }
}
