/*
 * Wraps a PYRAMID database element as an oriented solid whose top and bottom faces are sized by
 * XTOP/YTOP and XBOT/YBOT and centred on p-points 1 and 2, and also treats it as a wall with six
 * faces. Each face is a PyramidWallFace that rebuilds its plane and 2D outline from the pyramid's
 * current attributes on every access, so nothing is cached. Picking intersects a line with each
 * face plane, keeps hits that fall inside that face's outline, and returns the hit nearest a
 * reference point set back along the camera direction.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Melnovo.Core.Database;
    using Dravarix.PmlStd.Elements.Helper;
    using Dravarix.PmlStd.Elements.Walls;
    using Dravarix.PmlStd.Geometry;
    using Dravarix.PmlStd.Utils;

    internal class Pyramid : OrientedElement, IPyramid, IWall
    {
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1101:PrefixLocalCallsWithThis", Justification = "Reviewed.")]
        public Pyramid(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.PYRAMID)
        {
        }

        /// <summary>
        /// Within this class Height matters only through the sign check in GetSideTrapezoid; face
        /// positions come from the p-points.
        /// </summary>
        public double Height
        {
            get { return this.DbElement.GetDouble(DbAttributeInstance.HEIG); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.HEIG, value); }
        }

        public IPPoints PPoints
        {
            // A new PPoints wrapper is built on every read, so each TopCenter or BottomCenter
            // access constructs one, and the face geometry below reads them repeatedly.
            get { return new PPoints(this.DbElement); }
        }

        public IPPoint TopCenter
        {
            get { return this.PPoints[1]; }
        }

        public IPPoint BottomCenter
        {
            get { return this.PPoints[2]; }
        }

        public double XBottom
        {
            get { return this.DbElement.GetDouble(DbAttributeInstance.XBOT); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.XBOT, value); }
        }

        public double XOffset
        {
            get { return this.DbElement.GetDouble(DbAttributeInstance.XOFF); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.XOFF, value); }
        }

        public double XTop
        {
            get { return this.DbElement.GetDouble(DbAttributeInstance.XTOP); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.XTOP, value); }
        }

        public double YBottom
        {
            get { return this.DbElement.GetDouble(DbAttributeInstance.YBOT); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.YBOT, value); }
        }

        public double YOffset
        {
            get { return this.DbElement.GetDouble(DbAttributeInstance.YOFF); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.YOFF, value); }
        }

        public double YTop
        {
            get { return this.DbElement.GetDouble(DbAttributeInstance.YTOP); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.YTOP, value); }
        }

        IElement IWall.Element
        {
            get { return this; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "reviewed")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "Prototyping.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1101:PrefixLocalCallsWithThis", Justification = "Reviewed.")]
        private IEnumerable<IWallFace> Faces
        {
            // Yields six new face objects per enumeration in the order +X, -X, +Y, -Y, top,
            // bottom; this order, not the enum's declaration order, decides which face wins ties
            // in FindFaceWithNormalDirection and Intersection.
            get
            {
                yield return new PyramidWallFace(this, PyramidSide.PositiveX);
                yield return new PyramidWallFace(this, PyramidSide.NegativeX);
                yield return new PyramidWallFace(this, PyramidSide.PositiveY);
                yield return new PyramidWallFace(this, PyramidSide.NegativeY);
                yield return new PyramidWallFace(this, PyramidSide.Top);
                yield return new PyramidWallFace(this, PyramidSide.Bottom);
            }
        }

        public IWallFace FindNearestFace(IPosition pointOnFace)
        {
            // Distance is taken to each face's plane rather than to its bounded outline, so a
            // sloped face can be chosen for a point beyond its edge if its plane passes close by.
            return this.Faces.MinimumBy(face => face.Plane.Distance(pointOnFace));
        }

        public IWallFace FindFaceWithNormalDirection(IDirection direction)
        {
            // Returns the first face in Faces order whose plane normal matches within the default
            // angle tolerance, or null when no face matches.
            return this.Faces.FirstOrDefault(f => f.Plane.NormalDirection.IsAlmostSame(direction, Constants.DefaultAngleTolerance));
        }

		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "reviewed")]
        public PickedWallFace Intersection(IUnboundedLine line, IDirection cameraDirection)
        {
            PickedWallFace minimalPickedFace = null;
            var minimalDistance = double.PositiveInfinity;
            // Hits are ranked by distance from a reference point: the spot on the line nearest the
            // pyramid's position, moved by -1000 along cameraDirection; if the line meets two
            // faces at 700 and 1300 from that point, the 700 hit is returned.
            var virtualCameraPosition = line.NearestPointTo(this.Position).Offset(cameraDirection, -1000);
            foreach (var pickedFace in this.Intersections(line))
            {
                var distance = virtualCameraPosition.Distance(pickedFace.Position);
                // Strict comparison keeps the earlier face in Faces order when two hits are
                // equally far, as on a shared edge; with no hits at all the method returns null.
                if (distance < minimalDistance)
                {
                    minimalPickedFace = pickedFace;
                    minimalDistance = distance;
                }
            }

            return minimalPickedFace;
        }

        private IEnumerable<PickedWallFace> Intersections(IUnboundedLine line)
        {
            // Drops the nulls SixIntersections yields for faces the line misses or crosses outside
            // their outline.
            return this.SixIntersections(line).Where(p => p != null);
        }

        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "reviewed")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "Prototyping.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1101:PrefixLocalCallsWithThis", Justification = "Reviewed.")]
        private IEnumerable<PickedWallFace> SixIntersections(IUnboundedLine line)
        {
            // Yields exactly one entry per face, null for a miss, so before filtering the sequence
            // still lines up with Faces order.
            foreach (var face in this.Faces)
            {
                yield return this.IntersectFace(face, line);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "reviewed")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1101:PrefixLocalCallsWithThis", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "Prototyping.")]
        private PickedWallFace IntersectFace(IWallFace face, IUnboundedLine line)
        {
            // A null here means no crossing point with this face's plane, and the face is skipped.
            var pickedPosition = line.IntersectionOrNull(face.Plane);
            if (pickedPosition == null)
            {
                return null;
            }

            // The hit is converted into the plane's 2D offsets first because Contains expects
            // plane coordinates; a crossing of the plane outside the face outline is rejected.
            if (!face.Contains(face.Plane.NearestOffsetTo(pickedPosition)))
            {
                return null;
            }

            return new PickedWallFace(face, pickedPosition);
        }

        private class PyramidWallFace : BaseWallFace, IWallFace
        {
            /// <summary>
            /// The owning pyramid is read afresh on every geometry call, so a face reflects
            /// attribute edits made after it was created.
            /// </summary>
            private readonly IPyramid Pyramid;

            private readonly PyramidSide Side;

            [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Reviewed.")]
            [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "Reviewed.")]
            public PyramidWallFace(IPyramid pyramid, PyramidSide side)
                : base(pyramid)
            {
                this.Pyramid = pyramid;
                this.Side = side;
            }

            /// <summary>
            /// Plane and Trapezoid each run the whole computation and discard the half of the
            /// result they do not return.
            /// </summary>
            public override IOrientedPlane Plane
            {
                get
                {
                    Trapezoid trapezoid;
                    return this.GetPlaneAndExtends(out trapezoid);
                }
            }

            public Trapezoid Trapezoid
            {
                get
                {
                    Trapezoid trapezoid;
                    this.GetPlaneAndExtends(out trapezoid);
                    return trapezoid;
                }
            }

            /// <summary>
            /// Projects the position into plane offsets, moves that 2D point to the nearest point
            /// of the outline, then maps it back to world space, so a point beyond an edge lands on
            /// that edge.
            /// </summary>
            public override IPosition GetNearestPointTo(IPosition position)
            {
                if (position == null)
                {
                    throw new System.ArgumentNullException("position");
                }

                Trapezoid trapezoid;
                var plane = this.GetPlaneAndExtends(out trapezoid);
                var posOnFace = plane.NearestOffsetTo(position);
                var posOnTrapezoid = trapezoid.GetNearestOffsetTo(posOnFace);
                return plane.GetPosition(posOnTrapezoid);
            }

            /// <summary>
            /// Expects a point already in this face's plane coordinates, as IntersectFace supplies;
            /// a world position must go through Plane.NearestOffsetTo first.
            /// </summary>
            public override bool Contains(IXYPosition pointOnPlane)
            {
                if (pointOnPlane == null)
                {
                    throw new System.ArgumentNullException("pointOnPlane");
                }

                Trapezoid trapezoid;
                this.GetPlaneAndExtends(out trapezoid);
                return trapezoid.Contains(pointOnPlane);
            }

            [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Reviewed.")]
            private IOrientedPlane GetPlaneAndExtends(out Trapezoid form)
            {
                // Top and bottom are built directly from the pyramid orientation here; the four
                // sloped sides go through GetSideTrapezoid with one axis running along their edge
                // and the other across the pyramid.
                var orient = this.Pyramid.Orientation;
                switch (this.Side)
                {
                    case PyramidSide.Top:
                        {
                            var x = this.Pyramid.XTop;
                            var y = this.Pyramid.YTop;
                            var faceOrientation = OrientationFactory.CreateWithXY(orient.X, orient.Y);
                            // The plane origin is a corner, not the centre: with XTop 200 and YTop
                            // 100 it sits 100 back along X and 50 back along Y from the top
                            // centre.
                            var basePos = this.Pyramid.TopCenter.Position.Offset(faceOrientation.X, -x / 2).Offset(faceOrientation.Y, -y / 2);
                            form = new Trapezoid(x, y);
                            return faceOrientation.AsPlaneAt(basePos);
                        }

                    case PyramidSide.Bottom:
                        {
                            var x = this.Pyramid.XBottom;
                            var y = this.Pyramid.YBottom;
                            // Y is reversed here, so the bottom face's axes are mirrored against
                            // the top's, and because the corner offset uses this reversed Y, the
                            // origin lands half of YBottom forward along the pyramid's own Y.
                            var faceOrientation = OrientationFactory.CreateWithXY(orient.X, orient.Y.Opposite());
                            var basePos = this.Pyramid.BottomCenter.Position.Offset(faceOrientation.X, -x / 2).Offset(faceOrientation.Y, -y / 2);
                            form = new Trapezoid(x, y);
                            return faceOrientation.AsPlaneAt(basePos);
                        }

                    case PyramidSide.NegativeX:
                        // Opposite sides pass reversed edge directions and negated offsets:
                        // NegativeX runs along -Y from a corner at +YBottom/2, PositiveX along +Y
                        // from -YBottom/2, so with XBottom 600 the two bottom edges lie 300 either
                        // side of the bottom centre; the Y sides follow the same pattern with X
                        // lengths.
                        return this.GetSideTrapezoid(out form, orient.Y.Opposite(), orient.X, this.Pyramid.YBottom, this.Pyramid.YTop, -this.Pyramid.XBottom / 2, -this.Pyramid.XTop / 2);

                    case PyramidSide.PositiveX:
                        return this.GetSideTrapezoid(out form, orient.Y, orient.X, this.Pyramid.YBottom, this.Pyramid.YTop, this.Pyramid.XBottom / 2, this.Pyramid.XTop / 2);

                    case PyramidSide.NegativeY:
                        return this.GetSideTrapezoid(out form, orient.X, orient.Y, this.Pyramid.XBottom, this.Pyramid.XTop, -this.Pyramid.YBottom / 2, -this.Pyramid.YTop / 2);

                    case PyramidSide.PositiveY:
                        return this.GetSideTrapezoid(out form, orient.X.Opposite(), orient.Y, this.Pyramid.XBottom, this.Pyramid.XTop, this.Pyramid.YBottom / 2, this.Pyramid.YTop / 2);

                    default:
                        // Reached only by a PyramidSide value outside the six named members.
                        throw new System.InvalidOperationException(string.Format("Side is invalid: {0}", this.Side));
                }
            }

            [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Reviewed.")]
            private IOrientedPlane GetSideTrapezoid(
                out Trapezoid form,
                IDirection baseDir,
                IDirection offsetDir,
                double baseLength,
                double topLength,
                double bottomOffset,
                double topOffset)
            {
                // Each corner starts half an edge length back along baseDir from its centre and is
                // pushed out by its offset along offsetDir, giving the start of the bottom and top
                // edges.
                var basePos = this.Pyramid.BottomCenter.Position.Offset(baseDir, -baseLength / 2).Offset(offsetDir, bottomOffset);
                var topPos = this.Pyramid.TopCenter.Position.Offset(baseDir, -topLength / 2).Offset(offsetDir, topOffset);
                // With positive Height the face's Y axis points from the bottom corner toward the
                // top corner, giving the slope; otherwise the pyramid's Z axis is used in place of
                // that direction.
                var orientation = this.Pyramid.Height > 0.0
                                      ? OrientationFactory.CreateWithXY(baseDir, basePos.AsDirectionTo(topPos))
                                      : OrientationFactory.CreateWithXY(baseDir, this.Pyramid.Orientation.Z);
                var plane = orientation.AsPlaneAt(basePos);
                // The top corner is expressed in the new plane's 2D offsets, and its Y then X are
                // passed after the two edge lengths, placing the top edge relative to the bottom
                // corner.
                var pos = plane.NearestOffsetTo(topPos);
                form = new Trapezoid(baseLength, topLength, pos.Y, pos.X);
                return plane;
            }

            [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "reviewed")]
            public override string ToString()
            {
                // Gives the side name, the word "of" and the pyramid's own text, for example "Top
                // of" followed by the pyramid.
                return string.Format("{0} of {1}", this.Side, this.Pyramid);
            }
        }

        /// <summary>
        /// Declaration order differs from the order Faces yields; GetPlaneAndExtends handles only
        /// these six named values.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Reviewed.")]
        private enum PyramidSide
        {
            /// <summary>
            /// Positive X.
            /// </summary>
            PositiveX,

            /// <summary>
            /// Positive Y.
            /// </summary>
            PositiveY,

            /// <summary>
            /// Top
            /// </summary>
            Top,

            /// <summary>
            /// Negative X.
            /// </summary>
            NegativeX,

            /// <summary>
            /// Negative Y.
            /// </summary>
            NegativeY,

            /// <summary>
            /// Bottom
            /// </summary>
            Bottom
        }
    }
}
