/*
 * Defines an abstract two-dimensional point whose coordinates, parsing, transforms and comparisons
 * are supplied by a subclass. The static Create overloads and the two-point helpers such as
 * Ddistance(a, b) and MidPoint all forward to the shared m_internalD2Point prototype, so it must
 * be assigned before use. Operators pair points with D2Vector: adding or subtracting a vector
 * yields a point, and subtracting two points yields a vector.
 */
namespace Melnovo.Core.Maths.Geometry
{

    #region D2Point

    public abstract class D2Point
    {
        /// <summary>
        /// Prototype through which creation and the two-point helpers are dispatched. It stays null
        /// until a subclass assigns it, and each forwarding call then throws
        /// NullReferenceException.
        /// </summary>
        protected static D2Point m_internalD2Point;

        public abstract double X { get; set; }
        public abstract double Y { get; set; }

        public abstract D2Point Clone();

        public abstract override string ToString();
        public abstract D2Point Parse(string str);
        public abstract D2Vector AsVector();
        public abstract D2Point Add(D2Vector v2);
        public abstract D2Point Subtract(D2Vector v2);
        public abstract D2Vector Subtract(D2Point p2);
        public abstract double Ddistance(D2Point b);
        public abstract D2Point NearestPoint(D2Point a, D2Point b);
        public abstract bool Equals(D2Point p2, double delta);
        public abstract bool Equals(D2Point p2);

        public abstract void SetXY(double x, double y);
        public abstract void MoveTo(double x, double y);
        public abstract void MoveBy(double x, double y);
        public abstract void MoveBy(D2Vector v);

        public abstract void RotateByDegrees(double angle);
        public abstract void RotateByDegrees(double angle, D2Point pivot);
        public abstract void RotateByRadians(double angle);
        public abstract void RotateByRadians(double angle, D2Point pivot);

        public abstract void MirrorX();
        public abstract void MirrorY();
        public abstract void MirrorX(D2Point pivot);
        public abstract void MirrorY(D2Point pivot);

        public abstract void ScaleBy(double s);
        public abstract void ScaleBy(double s, D2Point pivot);

        protected abstract double internalDdistance(D2Point a, D2Point b);
        protected abstract D2Point internalLeftPoint(D2Point a, D2Point b);
        protected abstract D2Point internalRightPoint(D2Point a, D2Point b);
        protected abstract D2Point internalTopPoint(D2Point a, D2Point b);
        protected abstract D2Point internalBottomPoint(D2Point a, D2Point b);
        protected abstract D2Point internalMidPoint(D2Point a, D2Point b);

        protected abstract D2Point internalCreate();
        protected abstract D2Point internalCreate(double x, double y);
        protected abstract D2Point internalCreate(double[] v);
        protected abstract D2Point internalCreate(D2Point p);

        public static D2Point Create()
        {
            return m_internalD2Point.internalCreate();
        }

        public static D2Point Create(double x, double y)
        {
            return m_internalD2Point.internalCreate(x, y);
        }

        public static D2Point Create(double[] v)
        {
            return m_internalD2Point.internalCreate(v);
        }

        public static D2Point Create(D2Point p)
        {
            return m_internalD2Point.internalCreate(p);
        }

        /// <summary>
        /// Casts to D2Point before calling the typed Equals, so an argument of another type throws
        /// InvalidCastException, and null reaches Equals(D2Point) as null.
        /// </summary>
        public override bool Equals(object a)
        {
            return Equals((D2Point)a);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The object casts keep the null checks on references rather than re-entering this
        /// operator. Only a non-null left operand calls Equals(D2Point).
        /// </summary>
        public static bool operator ==(D2Point left, D2Point right)
        {
            return (object)left == null ? (object)right == null : left.Equals(right);
        }

        public static bool operator !=(D2Point left, D2Point right)
        {
            return (object)left == null ? (object)right != null : !left.Equals(right);
        }

        public static D2Point operator +(D2Point p1, D2Vector v)
        {
            return p1.Add(v);
        }
        public static D2Point operator -(D2Point p1, D2Vector v)
        {
            return p1.Subtract(v);
        }
        /// <summary>
        /// Chosen when both operands are points: returns a D2Vector through Subtract(D2Point),
        /// whereas point minus vector above returns a D2Point.
        /// </summary>
        public static D2Vector operator -(D2Point p1, D2Point p2)
        {
            return p1.Subtract(p2);
        }

        /// <summary>
        /// Ignores the receiver, because the distance comes from the prototype's internalDdistance
        /// on a and b. Any D2Point instance, whatever its subclass, therefore gives the result the
        /// registered prototype computes.
        /// </summary>
        public double Ddistance(D2Point a, D2Point b)
        {
            return m_internalD2Point.internalDdistance(a, b);
        }

        /// <summary>
        /// Like Ddistance(a, b), each of these selectors ignores this and asks the prototype to
        /// choose or build a point from a and b. Which coordinate decides left, right, top or
        /// bottom is left to the subclass.
        /// </summary>
        public D2Point LeftPoint(D2Point a, D2Point b)
        {
            return m_internalD2Point.internalLeftPoint(a, b);
        }
        public D2Point RightPoint(D2Point a, D2Point b)
        {
            return m_internalD2Point.internalRightPoint(a, b);
        }
        public D2Point TopPoint(D2Point a, D2Point b)
        {
            return m_internalD2Point.internalTopPoint(a, b);
        }
        public D2Point BottomPoint(D2Point a, D2Point b)
        {
            return m_internalD2Point.internalBottomPoint(a, b);
        }
        public D2Point MidPoint(D2Point a, D2Point b)
        {
            return m_internalD2Point.internalMidPoint(a, b);
        }
    }
    #endregion
}
