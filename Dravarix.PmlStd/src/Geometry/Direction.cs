/*
 * Immutable direction with X as east, Y as north and Z as up; the constructors take these from
 * components, from two positions or from a PML-format string through the core geometry type.
 * Angles, opposites, orthogonals and the PML parallel tests convert to the core direction type and
 * hand the work to it. Dot and IsSame read the raw components instead, so their results depend on
 * vector length.
 */
namespace Dravarix.PmlStd.Geometry
{
	using System;

	public class Direction : IDirection
    {
        public double X
        {
            get;
            private set;
        }

        public double Y
        {
            get;
            private set;
        }

        public double Z
        {
            get;
            private set;
        }

        public Direction(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public Direction(IPosition from, IPosition to)
        {
            if (from == null)
			{
				throw new ArgumentNullException("from");
			}
			if (to == null)
			{
				throw new ArgumentNullException("to");
			}

            // The core type builds the direction from the two positions, and its East, North and
            // Up map onto X, Y and Z.
            var dir = Melnovo.Core.Geometry.Direction.Create(from.ToPdmsPosition(), to.ToPdmsPosition());
			this.X = dir.East;
			this.Y = dir.North;
			this.Z = dir.Up;
        }

        public Direction(string pmlFormat)
        {
            // Null and empty strings both throw ArgumentNullException before any parsing happens.
            if(string.IsNullOrEmpty(pmlFormat))
			{
				throw new ArgumentNullException("pmlFormat");
			}

            var dir = Melnovo.Core.Geometry.Direction.Create(pmlFormat);
			this.X = dir.East;
			this.Y = dir.North;
			this.Z = dir.Up;
        }

        public override string ToString()
        {
            return this.ToPdmsDirection().ToString();
        }

		public double Angle(IDirection other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}

			// IsOrthogonalTo compares this result with 90, so callers treat it as degrees.
			return this.ToPdmsDirection().Angle(other.ToPdmsDirection());
		}

        public double Dot(IDirection other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Components are not normalised here, so (2,0,0)·(1,0,0) gives 2, not 1.
            return this.X * other.X + this.Y * other.Y + this.Z * other.Z;
        }

		public double OrientedAngle(IDirection toDirection, IDirection aboutAxis)
		{
			if (toDirection == null)
			{
				throw new ArgumentNullException("toDirection");
			}
            if (aboutAxis == null)
			{
				throw new ArgumentNullException("aboutAxis");
			}

            // The orientation uses aboutAxis as Z and this direction as X. The target direction is
            // treated as a point, and its offset from the plane through the origin supplies the X
            // and Y for Atan2, giving a signed result from -180 to 180.
            var orientation = OrientationFactory.CreateWithZX(aboutAxis, this);
            var planeSpace = orientation.AsPlaneAt(new Position(0, 0, 0));
            var vector = planeSpace.NearestOffsetTo(new Position(toDirection.X, toDirection.Y, toDirection.Z));
            var res = Math.Atan2(vector.Y, vector.X) * 180 / Math.PI;
            // With a zero component the angle is a multiple of 90, so rounding removes conversion
            // noise; for example, Y=1 and X=0 gives exactly 90.
            if(vector.Y == 0 || vector.X == 0)
            {
                res = Math.Round(res);
            }

            return res;
        }

		public IDirection Opposite()
		{
			return this.ToPdmsDirection().Opposite().ToIDirection();
		}

		public IDirection Orthogonal(IDirection other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}

			var result = this.ToPdmsDirection().Orthogonal(other.ToPdmsDirection());
        	// A zero vector means the inputs are colinear, so this throws rather than returning a
        	// zero direction.
        	if(result.East == 0 && result.North == 0 && result.Up == 0)
			{
				throw new ArgumentException("The two directions are colinear.");
			}

            return result.ToIDirection();
		}

        public bool IsOrthogonalTo(IDirection other, double tolerance = 0.5)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}

            // With the default 0.5, this is true only for angles strictly between 89.5 and 90.5.
            return Math.Abs(this.Angle(other) - 90) < tolerance;
		}

		public bool IsSamePml(IDirection other)
		{
			if (other == null)
			{
				// Unlike Angle and Orthogonal, the comparison methods return false for null
				// instead of throwing.
				return false;
			}

			return this.ToPdmsDirection().IsParallel(other.ToPdmsDirection());
		}

		public bool IsOppositePml(IDirection other)
		{
			if (other == null)
			{
				return false;
			}

			return this.ToPdmsDirection().IsAntiParallel(other.ToPdmsDirection());
		}

		public bool IsSameOrOppositePml(IDirection other)
		{
			if (other == null)
			{
				return false;
			}

			var thisPmsDir = this.ToPdmsDirection();
			var otherPmsDir = other.ToPdmsDirection();
			return thisPmsDir.IsParallel(otherPmsDir) || thisPmsDir.IsAntiParallel(otherPmsDir);
		}

		public bool IsAlmostSame(IDirection other, double tolerance = 0.5)
		{
			if (other == null)
			{
				return false;
			}

			return this.Angle(other) < tolerance;
		}

		public bool IsAlmostOpposite(IDirection other, double tolerance = 0.5)
		{
			if (other == null)
			{
				return false;
			}

			// This measures against the reversed other, so an exactly opposite direction gives an
			// angle near 0.
			return this.Angle(other.Opposite()) < tolerance;
		}

		public bool IsAlmostSameOrOpposite(IDirection other, double tolerance = 0.5)
		{
			if (other == null)
			{
				return false;
			}

			return this.IsAlmostSame(other, tolerance) || this.IsAlmostOpposite(other, tolerance);
		}

		public bool IsSame(IDirection other)
		{
			if (other == null)
			{
				return false;
			}

			// This uses exact floating equality with no tolerance, so (2,0,0) and (1,0,0) are not
			// the same.
			return this.X == other.X && this.Y == other.Y && this.Z == other.Z;
		}

		public bool IsSameOrOpposite(IDirection other)
		{
			if (other == null)
			{
				return false;
			}

			// Opposite goes through the core type, so any change there in the components makes
			// this exact comparison fail.
			return this.IsSame(other) || this.Opposite().IsSame(other);
		}

		/// <summary>
		/// Shared unit directions along the axes, with X east, Y north and Z up.
		/// </summary>
		public static readonly IDirection East = new Direction(1, 0, 0);
		public static readonly IDirection West = new Direction(-1, 0, 0);
		public static readonly IDirection North = new Direction(0, 1, 0);
		public static readonly IDirection South = new Direction(0, -1, 0);
		public static readonly IDirection Up = new Direction(0, 0, 1);
		public static readonly IDirection Down = new Direction(0, 0, -1);
    }
}
