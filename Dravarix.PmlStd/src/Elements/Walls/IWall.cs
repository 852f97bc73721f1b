/*
 * Wall wrapper over an element that finds faces by line pick, nearest point or normal direction.
 */
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Walls {
  public interface IWall {
    IElement Element { get; }

    PickedWallFace Intersection(IUnboundedLine line, IDirection cameraDirection);
    IWallFace FindNearestFace(IPosition pointOnFace);
    IWallFace FindFaceWithNormalDirection(IDirection direction);
  }
}
