using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Walls {
  public interface IWallFace {
    IElement Element { get; }

    IOrientedPlane Plane { get; }

    // True if given position on the plane is within this wall's face
    bool Contains(IXYPosition pointOnPlane);

    /* 
     * Aligns a position to be on the wall's plane, and then moves that position so that it is within this wall's face.
     */
    IPosition GetNearestPointTo(IPosition position);
  }
}
