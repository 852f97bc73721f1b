/*
 * Declares an abstract radial grid on a 2D position with no orientation property, and snaps only
 * positions. Creation goes through static Create methods that call the protected internalCreate
 * overloads on m_radialgrid2D. A derived class must set that field beforehand. Null handling sits
 * in the operators before they call the typed Equals.
 */
using System;

namespace Melnovo.Core.Geometry
{
   /// <summary>
   /// Class that represents a Radial grid with a *FIXED* 2D orientation
   /// </summary>
   public abstract class RadialGrid2D
   {
      /// <summary>
      /// Create throws a NullReferenceException while this field is null.
      /// </summary>
      protected static RadialGrid2D m_radialgrid2D;

      public abstract Position2D Position { get; set; }
      public abstract double[] Radii { get; set; }
      public abstract double[] Angles { get; set; }

      protected abstract RadialGrid2D internalCreate();
      protected abstract RadialGrid2D internalCreate(Position2D pos, double[] angles, double[] radii);

      public abstract override string ToString();
      public abstract Position2D GridPoint(int ix, int iy);
      public abstract Position2D Snap(Position2D pos);
      public abstract Position2D RadialPosition(double radius, double angle);
      public abstract bool Equals(RadialGrid2D rg);
      public static bool operator ==(RadialGrid2D rg1, RadialGrid2D rg2)
      {
         // Reference comparison through object casts keeps the null checks out of this overloaded
         // operator.
         if (((object)rg1) == null)
            return (object)rg2 == null;
         else if ((object)rg2 == null)
            return false;
         return rg1.Equals(rg2);
      }
      public static bool operator !=(RadialGrid2D rg1, RadialGrid2D rg2)
      {
         return !(rg1 == rg2);
      }

      public static RadialGrid2D Create() { return m_radialgrid2D.internalCreate(); }
      /// <summary>
      /// Takes angles before radii, while the properties list Radii first.
      /// </summary>
      public static RadialGrid2D Create(Position2D pos, double[] angles, double[] radii) { return m_radialgrid2D.internalCreate(pos, angles, radii); }

      /// <summary>
      /// The cast throws InvalidCastException for objects of other types.
      /// </summary>
      public override bool Equals(Object obj) { return Equals((RadialGrid2D)obj); }
      public override int GetHashCode() { return base.GetHashCode(); }
   }
}
