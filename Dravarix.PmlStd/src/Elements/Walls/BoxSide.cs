/*
 * The six faces of a box: values 0 to 2 are positive axes, and adding 3 gives the opposite face.
 */
namespace Dravarix.PmlStd.Elements.Walls {
  enum BoxSide {
    PositiveX = 0,
    PositiveY = 1,
    PositiveZ = 2,
    NegativeX = 3,
    NegativeY = 4,
    NegativeZ = 5,
  }
}
