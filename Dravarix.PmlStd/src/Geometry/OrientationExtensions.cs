namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     Contains utility extension functions, which add functionality to an
    ///     <see cref = "IOrientation" />.
    /// </summary>
    public static class OrientationExtensions
    {
        /// <summary>
        /// Only the three axis directions are copied out, and the Orientation constructor rejects
        /// them unless each pair is orthogonal.
        /// </summary>
        internal static IOrientation ToIOrientation(this Melnovo.Core.Geometry.Orientation orientation)
        {
            return new Orientation(
                orientation.XDir().ToIDirection(),
                orientation.YDir().ToIDirection(),
                orientation.ZDir().ToIDirection());
        }

        /// <summary>
        /// Round-trips through the string form, so the result depends on ToString emitting text
        /// that Orientation.Create can parse. ToString writes only Y and Z, so X must follow from
        /// those two.
        /// </summary>
        internal static Melnovo.Core.Geometry.Orientation ToPdmsOrientation(this IOrientation orientation)
        {
            return Melnovo.Core.Geometry.Orientation.Create(orientation.ToString());
        }

        /// <summary>
        ///     Reports whether an <see cref="IOrientation" /> <c>this</c> is near-equal to another
        ///     <see cref="IOrientation" />.
        /// </summary>
        /// <param name="orientation">the <see cref="IOrientation" /> to compare to.</param>
        /// <param name="other">the other <see cref="IOrientation" />.</param>
        /// <param name="tolerance">
        ///     the maximum deviation of positions X,Y and Z two directions can be apart before they are
        ///     considered distinct.
        /// </param>
        /// <returns>
        ///     <c>true</c> if <c>this</c> is near equal to <paramref name="other" /> according to the given
        ///     <paramref name="tolerance" />.
        /// </returns>
        public static bool IsAlmostSame(this IOrientation orientation, IOrientation other, double tolerance = 0.5)
        {
            // Compares axis by axis with the same tolerance. All three must match; the X, Y, Z
            // order matters because an orientation with swapped axes is not the same.
            return orientation.X.IsAlmostSame(other.X, tolerance)
                   && orientation.Y.IsAlmostSame(other.Y, tolerance)
                   && orientation.Z.IsAlmostSame(other.Z, tolerance);
        }

        /// <summary>
        ///     Creates an IOrientedPlane which has the given <paramref name="anchor" /> and which is along this IOrientation.
        /// </summary>
        /// <param name="orientation">a IOrientation <c>this</c>.</param>
        /// <param name="anchor">the position where the plane has to be.</param>
        /// <returns>a IOrientedPlane with the given <paramref name="anchor" /> and <paramref name="orientation" />.</returns>
        public static IOrientedPlane AsPlaneAt(this IOrientation orientation, IPosition anchor)
        {
            return new OrientedPlane(anchor, orientation);
        }
    }
}
