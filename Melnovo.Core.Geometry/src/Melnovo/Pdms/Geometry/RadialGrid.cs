/*
 * Declares an abstract radial grid placed and oriented in 3D. Derived classes supply grid points,
 * snapping of positions and lines, and radial positions. The static Create methods forward to the
 * instance in m_radialgrid, which a derived class must set first. The equality operators resolve
 * nulls and then call the typed Equals.
 */
using System;

namespace Melnovo.Core.Geometry
{
   /// <summary>
   /// Class that represents a Radial grid.
   /// </summary>
   public abstract class RadialGrid
   {
      /// <summary>
      /// Until a derived class assigns this field, both Create methods throw a
      /// NullReferenceException.
      /// </summary>
      protected static RadialGrid m_radialgrid;

      public abstract Position Position { get; set; }
      public abstract Orientation Orientation { get; set; }
      public abstract double[] Radii { get; set; }
      public abstract double[] Angles { get; set; }

      public abstract override string ToString();
      public abstract Position GridPoint(int ix, int iy);
      public abstract Position Snap(Position pos);
      public abstract Position Snap(Line line);
      public abstract Position RadialPosition(double radius, double angle);
      public abstract RadialGrid internalCreate();
      public abstract RadialGrid internalCreate(Position pos, Orientation ori, double[] angles, double[] radii);
      public abstract bool Equals(RadialGrid rg);
      public static bool operator ==(RadialGrid rg1, RadialGrid rg2)
      {
         // Object casts compare references and avoid recursion into this operator, so two nulls
         // compare equal.
         if (((object)rg1) == null)
            return (object)rg2 == null;
         else if ((object)rg2 == null)
            return false;
         return rg1.Equals(rg2);
      }
      public static bool operator !=(RadialGrid rg1, RadialGrid rg2)
      {
         return !(rg1 == rg2);
      }

      public static RadialGrid Create() { return m_radialgrid.internalCreate(); }
      /// <summary>
      /// The arguments are taken as angles then radii, the reverse of the order of the Radii and
      /// Angles properties.
      /// </summary>
      public static RadialGrid Create(Position pos, Orientation ori, double[] angles, double[] radii) { return m_radialgrid.internalCreate(pos, ori, angles, radii); }

      /// <summary>
      /// A non-RadialGrid argument throws InvalidCastException in the cast.
      /// </summary>
      public override bool Equals(Object obj) { return Equals((RadialGrid)obj); }
      public override int GetHashCode() { return base.GetHashCode(); }
   }
}
