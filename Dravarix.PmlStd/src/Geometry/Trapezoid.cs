using System;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     A trapezoid shape specified by a base length and a top length, a height and an offset for the position of the top
    ///     length with respect to the base length.
    ///     The base of the trapezoid is aligned along the x axis at y = 0, with its left end at x = 0.
    /// </summary>
    internal struct Trapezoid
    {
        /// <summary>
        ///     Gets the base length of the trapezoid.
        /// </summary>
        public readonly double BaseLength;

        /// <summary>
        ///     Gets the top length of the trapezoid.
        /// </summary>
        public readonly double TopLength;

        /// <summary>
        ///     Gets the height of the trapezoid.
        /// </summary>
        public readonly double Height;

        /// <summary>
        ///     Gets the position of the left end of the top of the trapezoid with respect to the left end of the base.
        /// </summary>
        public readonly double TopLeftOffset;

        /// <summary>
        ///     Gets the bottom left corner of this trapezoid.
        /// </summary>
        public IXYPosition BottomLeft
        {
            // The base always starts at the origin, and all four corners are measured from it.
            get { return new XYPosition(0, 0); }
        }

        /// <summary>
        ///     Gets the bottom right corner of this trapezoid.
        /// </summary>
        public IXYPosition BottomRight
        {
            get { return new XYPosition(BaseLength, 0); }
        }

        /// <summary>
        ///     Gets the top left corner of this trapezoid.
        /// </summary>
        public IXYPosition TopLeft
        {
            get { return new XYPosition(TopLeftOffset, Height); }
        }

        /// <summary>
        ///     Gets the top right corner of this trapezoid.
        /// </summary>
        public IXYPosition TopRight
        {
            // Example: TopLeftOffset 2, TopLength 3, Height 4 puts the top right corner at (5,4).
            get { return new XYPosition(TopLeftOffset + TopLength, Height); }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Trapezoid"/> struct.
        /// </summary>
        /// <param name="xLength">Length of the base and the top of the trapezoid.</param>
        /// <param name="height">Height of the trapezoid.</param>
        public Trapezoid(double xLength, double height)
            : this(xLength, xLength, height, 0)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Trapezoid"/> struct.
        /// </summary>
        /// <param name="baseLength">Length of the base of the trapezoid.</param>
        /// <param name="topLength">Length of the top of the trapezoid.</param>
        /// <param name="height">Height of the trapezoid.</param>
        /// <param name="topLeftOffset">Offset for the left of the top from the base.</param>
        public Trapezoid(double baseLength, double topLength, double height, double topLeftOffset)
        {
            BaseLength = baseLength;
            TopLength = topLength;
            Height = height;
            TopLeftOffset = topLeftOffset;
        }

        /// <summary>
        ///     Reports whether the point specified by <paramref name="x"/> and <paramref name="y"/>
        ///     lies within this trapezoid.
        /// </summary>
        /// <param name="x">The x distance of the point along the base.</param>
        /// <param name="y">The y distance of the point above the base.</param>
        /// <returns>
        ///     <c>true</c> if the point lies within this trapezoid; otherwise <c>false</c>.
        /// </returns>
        public bool Contains(double x, double y)
        {
            // Points below the base or above the top are outside. A negative Height therefore
            // contains nothing except at y equal to 0 when Height is 0.
            if (y < 0 || y > Height)
            {
                return false;
            }

            // A Height of 0 gives 0/0 = NaN here. Both x comparisons then return false, so a flat
            // trapezoid contains no points.
            var offsetProportion = y / Height;
            var offset = TopLeftOffset * offsetProportion;
            // Both the left edge and the width are interpolated linearly. Example: base 10, top 4,
            // offset 3, height 2, y 1: left edge 1.5, width 7, so x in [1.5, 8.5].
            var currentBaseLength = (TopLength * offsetProportion) + (BaseLength * (1 - offsetProportion));
            return x >= offset && x <= offset + currentBaseLength;
        }

        /// <summary>
        ///     Reports whether the specified <paramref name="point"/>
        ///     lies within this trapezoid.
        /// </summary>
        /// <param name="point">The x and y distance of the point, with the origin at the left end of the base of this trapezoid.</param>
        /// <returns>
        ///     <c>true</c> if the <paramref name="point"/> lies within this trapezoid; otherwise <c>false</c>.
        /// </returns>
        public bool Contains(IXYPosition point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            return Contains(point.X, point.Y);
        }

        /// <summary>
        ///     Calculates the nearest point to the specified
        ///     <paramref name="offset"/>
        ///     which lies within this trapezoid.
        /// </summary>
        /// <param name="offset">The offset from which to calculate the nearest offset.</param>
        /// <returns>The nearest point to the offset which lies within this trapezoid.</returns>
        public IXYPosition GetNearestOffsetTo(IXYPosition offset)
        {
            if (offset == null)
            {
                throw new ArgumentNullException("offset");
            }

            return GetNearestOffsetTo(offset.X, offset.Y);
        }

        /// <summary>
        ///     Calculates the nearest point specified by the given x and y coordinates
        ///     which lies within this trapezoid.
        /// </summary>
        /// <param name="x">The x distance of the point along the base.</param>
        /// <param name="y">The y distance of the point above the base.</param>
        /// <returns>
        ///     The nearest point to the point at x and y which lies within this trapezoid.
        /// </returns>
        public IXYPosition GetNearestOffsetTo(double x, double y)
        {
            // Check whether the point already lies within the trapezoid.
            if (Contains(x, y))
            {
                return new XYPosition(x, y);
            }

            // [min, max] is the x range covered by both the base and the top. Inside it the
            // nearest point lies straight up or down.
            var min = Math.Max(0, TopLeftOffset);
            var max = Math.Min(BaseLength, TopLength + TopLeftOffset);

            // Check whether the point lies beyond the lengths of the top or base.
            if (x >= min && x <= max)
            {
                // Clamps y into the range between 0 and Height, whatever the sign of Height.
                y = Math.Max(Math.Min(0, Height), Math.Min(y, Math.Max(0, Height)));
                return new XYPosition(x, y);
            }

            // Below the base or above the top, a point within that edge's length is nearest to the
            // point straight up or down on it.
            if (y < 0 && x >= 0 && x <= BaseLength)
            {
                return new XYPosition(x, 0);
            }

            if (y > Height && x >= TopLeftOffset && x <= TopLeftOffset + TopLength)
            {
                return new XYPosition(x, Height);
            }

            double slope;
            double intercept;
            // Check whether the point lies to the left.
            if (x < min)
            {
                // Calculate gradient and y-intercept for the left side.
                slope = Height / TopLeftOffset;
                intercept = 0;
            }
            else
            {
                // Calculate gradient and y-intercept for the right side.
                slope = Height / (TopLength + TopLeftOffset - BaseLength);
                intercept = -BaseLength * slope;
            }

            // Handle the case where we are within the height but not within the base or top, and the side of the trapezoid is vertical.
            if (double.IsInfinity(slope) || double.IsNaN(slope))
            {
                // A vertical side is taken to be at x=0 or x=BaseLength. Clamping both coordinates
                // then puts the point on that side.
                x = Math.Max(0, Math.Min(x, BaseLength));
                y = Math.Max(0, Math.Min(y, Height));
                return new XYPosition(x, y);
            }

            // Calculate the point of orthogonal projection.
            var ortProjX = (x + (slope * (y - intercept))) / ((slope * slope) + 1);
            var ortProjY = (slope * ortProjX) + intercept;

            // Check if the orthogonal projection is beyond the height.
            if (ortProjY < 0)
            {
                // A projection below the base falls past the bottom end of the side, so the
                // nearest point is that bottom corner.
                return x < min ? BottomLeft : BottomRight;
            }

            if (ortProjY > Height)
            {
                return x < min ? TopLeft : TopRight;
            }

            return new XYPosition(ortProjX, ortProjY);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(
                @"{{ BaseLength = {0}, TopLength = {1}, Height = {2}, TopLeftOffset = {3} }}",
                BaseLength,
                TopLength,
                Height,
                TopLeftOffset);
        }
    }
}
