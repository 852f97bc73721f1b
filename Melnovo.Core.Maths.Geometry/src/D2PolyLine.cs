/*
 * Defines an abstract ordered sequence of D2Point vertices whose editing, transforming and query
 * operations are implemented by a subclass. The static Create overloads build an empty line, one
 * from a size argument, or a copy of another line, and all forward to the shared
 * m_internalD2PolyLine prototype, which a subclass must assign before the first call. Equality
 * follows the same pattern as the point and matrix types: the typed Equals does the work, and the
 * operators check for null through object casts.
 */
namespace Melnovo.Core.Maths.Geometry
{

    #region D2PolyLine
    public abstract class D2PolyLine
    {
        /// <summary>
        /// Null until a subclass stores an instance here, and every Create call dereferences it.
        /// </summary>
        protected static D2PolyLine m_internalD2PolyLine;

        public abstract D2PolyLine Clone();

        public abstract override string ToString();
        public abstract bool Equals(D2PolyLine d2);
        public abstract D2Point Vertex(int i);

        /// <summary>
        ///     Extremities (in each dimension) of the polyLine.
        /// </summary>
        /// <returns>4 dimensions box containing the polyLine in the returned D2Limits object.</returns>
        public abstract D2Limits MinMaxBox();
        public abstract D2Point First();
        public abstract D2Point Last();
        public abstract int NumberOfVertices();
        public abstract bool HasNoVertices();
        public abstract bool SelfIntersecting();

        public abstract void AddVertex(D2Point vertex);
        public abstract void InsertVertexAt(int i, D2Point vertex);
        public abstract D2PolyLine AddPolyLine(D2PolyLine line);
        public abstract void SetVertex(int i, D2Point point);
        public abstract void MoveBy(double dx, double dy);
        public abstract void RotateBy(double angle);
        public abstract void Reverse();
        public abstract void RemoveAll();
        public abstract void RemoveLastVertex();

        protected abstract D2PolyLine internalCreate();
        protected abstract D2PolyLine internalCreate(int size);
        protected abstract D2PolyLine internalCreate(D2PolyLine line);
        public static D2PolyLine Create()
        {
            return m_internalD2PolyLine.internalCreate();
        }

        public static D2PolyLine Create(int size)
        {
            return m_internalD2PolyLine.internalCreate(size);
        }

        public static D2PolyLine Create(D2PolyLine line)
        {
            return m_internalD2PolyLine.internalCreate(line);
        }
        /// <summary>
        /// An argument that is not a polyline throws InvalidCastException from the cast, and null
        /// is passed on to Equals(D2PolyLine).
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals((D2PolyLine)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal, decided without calling Equals.
        /// Otherwise the left operand's Equals decides.
        /// </summary>
        public static bool operator ==(D2PolyLine left, D2PolyLine right)
        {
            return (object)left == null ? (object)right == null : left.Equals(right);
        }

        public static bool operator !=(D2PolyLine left, D2PolyLine right)
        {
            return (object)left == null ? (object)right != null : !left.Equals(right);
        }
    }
    #endregion
}
