using Melnovo.Core.Geometry;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    /// Extensions to marshal instances of <see cref="IBoundedLine"/> from and to the underlying
    /// Melnovo.Core.Geometry.Line class.
    /// </summary>
    internal static class BoundedLineCastExtensions
    {
        /// <summary>
        /// Converts both end points of the host line into positions.
        /// </summary>
        internal static IBoundedLine ToILine(this Line line)
        {
            return new BoundedLine(line.Start.ToIPosition(), line.End.ToIPosition());
        }

        /// <summary>
        /// A new host line is built from the current Start and End on every call.
        /// </summary>
        internal static Melnovo.Core.Geometry.Line ToPdms(this IBoundedLine line)
        {
            return Melnovo.Core.Geometry.Line.Create(line.Start.ToPdmsPosition(), line.End.ToPdmsPosition());
        }
    }
}
