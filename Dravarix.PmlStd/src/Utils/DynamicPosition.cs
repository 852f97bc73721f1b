using Melnovo.Core.Geometry;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Utils
{
    /// <summary>
    /// Simplest implementation of <see cref="IDynamicPosition"/> that simply wraps an IPosition.
    /// </summary>
    public class DynamicPosition : IDynamicPosition
    {
        /// <summary>
        /// X, Y and Z throw a NullReferenceException while this is null.
        /// </summary>
        public IPosition Position { get; set; }

        public double X { get { return Position.X; } }

        public double Y { get { return Position.Y; } }

        public double Z { get { return Position.Z; } }

        public DynamicPosition(IPosition position)
        {
            Position = position;
        }
    }
}
