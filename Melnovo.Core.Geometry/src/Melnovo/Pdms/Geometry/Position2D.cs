/*
 * Declares an abstract 2D position whose static Create methods forward to the protected static
 * instance m_position2D. A derived class must assign that field before Create is called, or Create
 * throws a NullReferenceException. The equality operators handle nulls themselves and then defer
 * to the abstract typed Equals.
 */
using System;

namespace Melnovo.Core.Geometry
{     
   /// <summary>
   /// Class that represents a 2D position.
   /// Implements methods to allow conversion to 3D position.
   /// </summary>
   public abstract class Position2D
   {
      /// <summary>
      /// Both Create overloads call its internalCreate, so every new position comes from this one
      /// instance.
      /// </summary>
      protected static Position2D m_position2D; // Singleton object that provides static methods

      public abstract double X { get; set; }
      public abstract double Y { get; set; }

      protected abstract Position2D internalCreate();
      protected abstract Position2D internalCreate(double x, double y);

      public abstract override string ToString();
      public abstract Position2D Parse(string str);
      public abstract double Distance(Position2D p);
      public abstract bool Near(Position2D p, double range);
      public abstract double Size(Direction2D dir);
      public abstract double Angle(Position2D p1, Position2D p2);
      public abstract Position2D MidPoint(Position2D p);
      public abstract void MoveBy(double X, double Y);
      public abstract void MoveBy(Direction2D dir, double offset);
      public abstract Position Position3D(Plane plane);
      public abstract bool Equals(Position2D p);
      public static bool operator ==(Position2D t1, Position2D t2)
      {
         // Casting to object compares references, so these null checks do not re-enter this
         // overloaded operator. Two nulls are equal, and one null is unequal.
         if (((object)t1) == null)
            return (object)t2 == null;
         else if ((object)t2 == null)
            return false;
         return t1.Equals(t2);
      }
      public static bool operator !=(Position2D t1, Position2D t2)
      {
         return !(t1 == t2);
      }

      public static Position2D Create()                                   { return m_position2D.internalCreate();       }
      public static Position2D Create(double x, double y)                 { return m_position2D.internalCreate(x, y); }
      /// <summary>
      /// The cast throws InvalidCastException for an argument that is not a Position2D. A null obj
      /// is passed on to the typed Equals.
      /// </summary>
      public override bool Equals(Object obj)                             { return Equals((Position2D)obj); }
      public override int GetHashCode()                                   { return base.GetHashCode(); }
   }
}
