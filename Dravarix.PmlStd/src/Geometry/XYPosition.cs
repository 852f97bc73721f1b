namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     In-plane coordinates, equal to any other <see cref="IXYPosition"/> with the same X and Y.
    /// </summary>
    public class XYPosition : IXYPosition
    {
        /// <inheritdoc />
        public double X { get; private set; }

        /// <inheritdoc />
        public double Y { get; private set; }

        public XYPosition(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        ///     Compares the coordinates exactly, with no tolerance.
        /// </summary>
        public bool Equals(IXYPosition other)
        {
            return other != null && X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IXYPosition);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397);
        }
    }
}
