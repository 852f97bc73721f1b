/*
 * Numbered connection point on an owning element; only Position has a setter here, while IEndPoint
 * adds setters for the rest.
 */
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface IPPoint {
    IElement Owner { get; }

    int Number { get; }

    IPosition Position { get; set; }
    IDirection Direction { get; }

    string ConnectionType { get; }

    double NominalDiameter { get; }
    double OutsideDiameter { get; }
  }
}
