/*
 * Defines an abstract two-dimensional matrix whose arithmetic, inversion and rotation come from a
 * subclass, while the base supplies the factories and operators. Every static Create overload
 * forwards to the protected internalCreate of the shared m_internalD2Matrix prototype, so a
 * subclass instance must be stored there before any matrix can be built. The equality and
 * arithmetic operators handle null at this level and otherwise hand the work to the left operand's
 * abstract methods.
 */
using System;

namespace Melnovo.Core.Maths.Geometry
{
    #region D2Matrix

    public abstract class D2Matrix
    {
        /// <summary>
        /// Shared prototype used only as a factory, since the static Create overloads call its
        /// internalCreate methods. Being protected and static, it can only be set from a subclass,
        /// and until then any Create call throws NullReferenceException.
        /// </summary>
        protected static D2Matrix m_internalD2Matrix;

        public abstract D2Matrix Clone();

        public abstract override string ToString();
        public abstract double Get(int i, int j);
        public abstract D2Matrix Transpose();
        public abstract bool IsOrthogonal(double tol);
        public abstract bool IsIdentity();
        public abstract double Determinant();
        public abstract bool IsSingular();
        public abstract bool GetInverse(D2Matrix result);
        public abstract D2Matrix Inverse();
        public abstract double[] AsArray4();
        public abstract bool Equals(D2Matrix matrix, double delta);
        public abstract bool Equals(D2Matrix matrix);

        public abstract D2Matrix Add(D2Matrix m2);
        public abstract D2Matrix Subtract(D2Matrix m2);
        public abstract D2Matrix Multiply(D2Matrix m2);
        public abstract D2Vector Multiply(D2Vector v2);
        public abstract D2Matrix Multiply(double scalar);
        public abstract D2Matrix Divide(double scalar);

        public abstract void SetValues(double[] v);
        public abstract void SetValue(int i, int j, double x);
        public abstract void BeZero();
        public abstract void BeIdentity();

        public abstract void RotateByDegrees(double degrees);
        public abstract void RotateByRadians(double radians);

        public abstract bool Invert();

        protected abstract D2Matrix internalCreate();
        protected abstract D2Matrix internalCreate(double diag);
        protected abstract D2Matrix internalCreate(double[] v);
        protected abstract D2Matrix internalCreate(D2Matrix matrix);

        public static D2Matrix Create()
        {
            return m_internalD2Matrix.internalCreate();
        }

        public static D2Matrix Create(double diag)
        {
            return m_internalD2Matrix.internalCreate(diag);
        }

        public static D2Matrix Create(double[] v)
        {
            return m_internalD2Matrix.internalCreate(v);
        }

        public static D2Matrix Create(D2Matrix matrix)
        {
            return m_internalD2Matrix.internalCreate(matrix);
        }

        /// <summary>
        /// Casts to D2Matrix before calling the typed Equals, so an argument of another type throws
        /// InvalidCastException, while null is passed on as a null matrix.
        /// </summary>
        public override Boolean Equals(object a)
        {
            return Equals((D2Matrix)a);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Both sides are cast to object so the null test compares references instead of calling
        /// this operator again. Two nulls are equal, a null left against a non-null right is
        /// unequal, and a non-null left defers to its Equals(D2Matrix).
        /// </summary>
        public static Boolean operator ==(D2Matrix left, D2Matrix right)
        {
            return (Object)left == null ? (Object)right == null : left.Equals(right);
        }

        public static Boolean operator !=(D2Matrix left, D2Matrix right)
        {
            return (Object)left == null ? (Object)right != null : !left.Equals(right);
        }

        /// <summary>
        /// Each arithmetic operator calls the matching method on the left operand, so that matrix's
        /// subclass decides the result and a null left operand throws. Only matrix * scalar is
        /// declared, not scalar * matrix.
        /// </summary>
        public static D2Matrix operator +(D2Matrix m1, D2Matrix m2)
        {
            return m1.Add(m2);
        }
        public static D2Matrix operator -(D2Matrix m1, D2Matrix m2)
        {
            return m1.Subtract(m2);
        }
        public static D2Matrix operator *(D2Matrix m1, D2Matrix m2)
        {
            return m1.Multiply(m2);
        }
        public static D2Matrix operator *(D2Matrix m1, double scalar)
        {
            return m1.Multiply(scalar);
        }
        public static D2Matrix operator /(D2Matrix m1, double scalar)
        {
            return m1.Divide(scalar);
        }
    }
    #endregion
}
