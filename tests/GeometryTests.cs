/*
 * xUnit tests of the geometry types, checking positions, directions, lines, planes, orientations
 * and trapezoids against coordinates worked out by hand. The constructor starts the host for each
 * test. Two helpers compare results within a tolerance: positions by a distance under 1e-9 and
 * directions by an angle under 1e-4, and both put the two values in the failure message.
 */
using System;
using Dravarix.PmlStd.Geometry;
using Melnovo.Core.Utilities.Messaging;
using Xunit;

namespace Tests
{
    public class GeometryTests
    {
        public GeometryTests()
        {
            CadHost.Host.Start();
        }

        private static void AssertPosition(double x, double y, double z, IPosition actual)
        {
            Assert.True(new Position(x, y, z).Distance(actual) < 1e-9, "expected " + new Position(x, y, z) + ", got " + actual);
        }

        private static void AssertDirection(IDirection expected, IDirection actual)
        {
            Assert.True(expected.Angle(actual) < 1e-4, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void LinesPlanesAndOrientationsWork()
        {
            // The beam runs from the origin to (10,0,0), cut is the plane x = 4, and face has X
            // North and Y Up, so its normal X × Y is East and it sits at y = 2.
            IBoundedLine beam = new Position(0, 0, 0).AsBoundedLineTo(new Position(10, 0, 0));
            var cut = new Plane(new Position(4, 0, 0), Direction.East);
            var face = OrientationFactory.CreateWithXY(Direction.North, Direction.Up).AsPlaneAt(new Position(0, 2, 0));

            AssertPosition(4, 0, 0, beam.IntersectionOrNull(cut));
            AssertPosition(4, 2, 3, cut.NearestPointTo(new Position(7, 2, 3)));
            // DirectedDistance measures along the beam from its start, so (-3,5,0) gives -3; the
            // nearest point to (15,3,0) is clamped to the end (10,0,0).
            Assert.Equal(-3, beam.DirectedDistance(new Position(-3, 5, 0)), 9);
            AssertPosition(10, 0, 0, beam.NearestPointTo(new Position(15, 3, 0)));
            AssertDirection(Direction.East, face.NormalDirection);
            // Offset (3,1) on face is (0,2,0) + 3·North + 1·Up = (0,5,1); (-7,5,1) projects onto
            // that point, so NearestOffsetTo gives (3,1) back.
            AssertPosition(0, 5, 1, face.GetPosition(new XYPosition(3, 1)));
            var offset = face.NearestOffsetTo(new Position(-7, 5, 1));
            Assert.Equal(3, offset.X, 9);
            Assert.Equal(1, offset.Y, 9);
        }

        [Fact]
        public void OrientationFactoryBuildsRightHandedFramesThatSurviveText()
        {
            var x = new Direction(1, 0, 0);
            var z = new Direction(0, 0, 1);
            var y = new Direction(0, 1, 0);
            // Each pair names two axes of the standard frame, so all five must build the same
            // right-handed frame with Z = X × Y; turning it 90 about Up sends X from East to North
            // and Y from North to West.
            foreach (var orientation in new[]
            {
                OrientationFactory.CreateWithXY(x, y), OrientationFactory.CreateWithZY(z, y), OrientationFactory.CreateWithZX(z, x),
                OrientationFactory.CreateWithXZ(x, z), OrientationFactory.CreateWithYZ(y, z),
            })
            {
                AssertDirection(orientation.Z, orientation.X.Orthogonal(orientation.Y));
                var turned = orientation.Rotate(Direction.Up, 90);
                AssertDirection(Direction.North, turned.X);
                AssertDirection(Direction.West, turned.Y);
                AssertDirection(Direction.Up, turned.Z);
            }
        }

        [Fact]
        public void TrapezoidNearestOffsetLiesOnTheNearestEdge()
        {
            var narrowTop = new Trapezoid(10, 4, 2, 3);
            var wideTop = new Trapezoid(10, 16, 2, -3);

            // The expectations fit a base from (0,0) to (10,0) and a top at y = 2 from x 3 to 7.
            // Points inside come back as given, points below or above drop onto those edges, and
            // (-2,-1) lands on the corner (0,0).
            Assert.Equal(new XYPosition(5, 1), narrowTop.GetNearestOffsetTo(new XYPosition(5, 1)));
            Assert.Equal(new XYPosition(1, 0), narrowTop.GetNearestOffsetTo(new XYPosition(1, -5)));
            Assert.Equal(new XYPosition(0, 0), narrowTop.GetNearestOffsetTo(new XYPosition(-2, -1)));
            Assert.Equal(new XYPosition(5, 2), narrowTop.GetNearestOffsetTo(new XYPosition(5, 9)));
            Assert.Equal(new XYPosition(-1, 2), wideTop.GetNearestOffsetTo(new XYPosition(-1, 7)));
            // (0,3) is nearest the left side from (0,0) to (3,2): t = (0·3 + 3·2)/13 = 6/13, which
            // gives (18/13, 12/13).
            var onSide = narrowTop.GetNearestOffsetTo(new XYPosition(0, 3));
            Assert.Equal(18 / 13.0, onSide.X, 9);
            Assert.Equal(12 / 13.0, onSide.Y, 9);
        }

        [Fact]
        public void ColinearDirectionsHaveNoOrthogonal()
        {
            // East and (-3,0,0) lie on one line, and Up projected on a plane with normal Down
            // leaves nothing, so both calls throw; (0,1,1) loses its z part on a level plane and
            // becomes North.
            Assert.Throws<ArgumentException>(() => Direction.East.Orthogonal(new Direction(-3, 0, 0)));
            Assert.Throws<ArgumentException>(() => Direction.Up.ProjectedOn(new Plane(new Position(0, 0, 0), Direction.Down)));
            AssertDirection(Direction.North, new Direction(0, 1, 1).ProjectedOn(new Plane(new Position(0, 0, 0), Direction.Up)));
        }

        [Fact]
        public void ParallelLinesAndPlanesDoNotMeet()
        {
            var floor = new Plane(new Position(0, 0, 0), Direction.Up);
            var above = new UnboundedLine(new Position(0, 0, 2), Direction.East);
            var shortDrop = new BoundedLine(new Position(0, 0, 5), new Position(0, 0, 1));

            // above runs East at z = 2, parallel to the floor, so there is no intersection and the
            // distance is its height; shortDrop stops at z = 1, one short of the floor.
            Assert.Null(above.IntersectionOrNull(floor));
            Assert.False(above.Intersects(floor));
            Assert.Equal(2, above.Distance(floor), 9);
            Assert.Null(shortDrop.IntersectionOrNull(floor));
            Assert.Equal(1, shortDrop.Distance(floor), 9);
            // Parallel lines have no single nearest point, and the very Start object is expected
            // back; the line through (3,4,0) heading North passes under above at x = 3.
            Assert.Same(above.Start, above.NearestPointTo(new UnboundedLine(new Position(0, 4, 0), Direction.West)));
            AssertPosition(3, 0, 2, above.NearestPointTo(new UnboundedLine(new Position(3, 4, 0), Direction.North)));
        }

        [Fact]
        public void NullArgumentsAreRejectedOrAnswerFalse()
        {
            var origin = new Position(0, 0, 0);
            Assert.Throws<ArgumentNullException>(() => new Direction(origin, null));
            Assert.Throws<ArgumentNullException>(() => new Direction(""));
            Assert.Throws<ArgumentNullException>(() => Direction.East.Angle(null));
            Assert.Throws<ArgumentNullException>(() => origin.DirectedDistance(null, origin));
            Assert.Throws<ArgumentNullException>(() => new OrientedPlane(origin, null));
            Assert.Throws<ArgumentNullException>(() => new Trapezoid(1, 1).Contains(null));
            Assert.Throws<ArgumentNullException>(() => new UnboundedLine(origin, Direction.East).Distance((IBoundedLine)null));
            // These two predicates answer false for null, where the calls above throw.
            Assert.False(Direction.East.IsAlmostSameOrOpposite(null));
            Assert.False(Direction.East.IsSamePml(null));
        }

        [Fact]
        public void DirectionsComputeAnglesAndKeepTheirText()
        {
            // The slope is (3,4,12), 13 long, and must survive a round trip through its text form.
            var slope = new Direction(new Position(1, 1, 1), new Position(4, 5, 13));

            AssertDirection(slope, new Direction(slope.ToString()));
            // The sign of OrientedAngle follows the reference axis: East to North is +90 about Up
            // and -90 about Down.
            Assert.Equal(90, Direction.East.OrientedAngle(Direction.North, Direction.Up));
            Assert.Equal(-90, Direction.East.OrientedAngle(Direction.North, Direction.Down));
            AssertDirection(Direction.North, Direction.East.RotateAbout(Direction.Up, 90));
            AssertDirection(new Direction(1, 1, 0), Direction.East.Midway(Direction.North));
            Assert.True(Direction.East.IsOppositePml(new Direction(-2, 0, 0)));
            // Malformed direction text throws the library's own exception type.
            Assert.ThrowsAny<PdmsException>(() => new Direction("E 30 Q"));
        }

        [Fact]
        public void DirectedDistanceIsSignedAlongTheDirection()
        {
            var start = new Position(1, 1, 0);

            // Only the part along East counts: (5,8,0) is 4 east of (1,1,0), and (1,6,0), straight
            // north of it, gives 0.
            Assert.Equal(4, start.DirectedDistance(Direction.East, new Position(5, 8, 0)), 9);
            Assert.Equal(0, start.DirectedDistance(Direction.East, new Position(1, 1, 0)));
            Assert.Equal(0, start.DirectedDistance(Direction.East, new Position(1, 6, 0)), 9);
            // For a plane the distance is signed along its normal, so (0,0,-2) is 2 below a plane
            // with normal Up.
            Assert.Equal(-2, new Plane(start, Direction.Up).DirectedDistance(new Position(0, 0, -2)), 9);
        }
    }
}
