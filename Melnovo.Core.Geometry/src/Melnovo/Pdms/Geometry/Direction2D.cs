/*
 * Defines 3D and 2D axis enums; X, Y and Z reuse the values of named directions.
 */
namespace Melnovo.Core.Geometry
{
   public enum Axis
   {
      EAST=0,
      WEST=1,
      NORTH=2,
      SOUTH=3,
      UP=4,
      DOWN=5,
      X=0,
      Y=2,
      Z=4,
   }

   public enum Axis2D
   {
      LEFT=0,
      RIGHT=1,
      UP=2,
      DOWN=3,
      X=1,
      Y=2,
   }
}
