using Melnovo.Core.Maths.Geometry;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     Contains utility extension methods to convert between an IXYPosition and a D2Point.
    /// </summary>
    internal static class IXYPositionExtensions
    {
        internal static IXYPosition ToIXYPosition(this D2Point original)
        {
            // Plain coordinate copy between the engine 2D point and the library type.
            return new XYPosition(original.X, original.Y);
        }

        internal static D2Point ToD2Point(this IXYPosition position)
        {
            return D2Point.Create(position.X, position.Y);
        }
    }
}
