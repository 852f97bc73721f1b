/*
 * Wraps an STWALL as a wall with two pickable faces, inside and outside, each built on demand from
 * the wall's bottom p-lines. Start and end positions come from POSS and POSE in world coordinates,
 * and the four named p-lines are looked up through SctnPLines. Intersection, FindNearestFace and
 * FindFaceWithNormalDirection create new face objects on each call. Each face derives its plane,
 * extent and nearest point from the wall's attributes at the time it is asked.
 */
namespace Dravarix.PmlStd.Elements.Design {
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Helper;
  using Dravarix.PmlStd.Elements.Walls;
  using Dravarix.PmlStd.Geometry;
  using Dravarix.PmlStd.Utils;

  internal class StructuralWall
      : CatalogueDefinedElement
          , IStructuralWall
          , IWall {
    public StructuralWall(DbElement element)
        : base(element, DbElementTypeInstance.STWALL) {
    }

    public IPosition StartPosition {
      get {
        return this.DbElement.GetWorldPosition(DbAttributeInstance.POSS);
      }

      set {
        this.DbElement.SetWorldPosition(DbAttributeInstance.POSS, value);
      }
    }

    public IPosition EndPosition {
      get {
        return this.DbElement.GetWorldPosition(DbAttributeInstance.POSE);
      }

      set {
        this.DbElement.SetWorldPosition(DbAttributeInstance.POSE, value);
      }
    }

    public IPLines PLines {
      get {
        // A new SctnPLines is built on each access; nothing is cached.
        return new SctnPLines(this.DbElement);
      }
    }

    public IPLine InsideBottomOfWall {
      get {
        return this.PLines["IBOW"];
      }
    }

    public IPLine InsideTopOfWall {
      get {
        return this.PLines["ITOW"];
      }
    }

    public IPLine OutsideBottomOfWall {
      get {
        return this.PLines["OBOW"];
      }
    }

    public IPLine OutsideTopOfWall {
      get {
        return this.PLines["OTOW"];
      }
    }

    IElement IWall.Element {
      get {
        return this;
      }
    }

    public PickedWallFace Intersection(IUnboundedLine line, IDirection cameraDirection) {
      var inside = new StructuralWallFace(this, StructuralWallFaceSide.Inside);
      var outside = new StructuralWallFace(this, StructuralWallFaceSide.Outside);

      var insideIntersection = line.IntersectionOrNull(inside.Plane);
      var outsideIntersection = line.IntersectionOrNull(outside.Plane);

      // Returns null when the line meets neither face plane, and the one face that was hit when
      // only one plane is met.
      if (insideIntersection == null && outsideIntersection == null) {
        return null;
      } else if (insideIntersection == null) {
        return new PickedWallFace(outside, outsideIntersection);
      } else if (outsideIntersection == null) {
        return new PickedWallFace(inside, insideIntersection);
      }

      // Hits closer than 0.1 to each other are treated as one point, and the inside face is
      // returned.
      if (insideIntersection.Distance(outsideIntersection) < 0.1) {
        return new PickedWallFace(inside, insideIntersection);
      }

      // Compares the direction from the inside hit to the outside hit with the camera direction.
      // For example, with the camera direction along +X and the outside hit at smaller X than the
      // inside hit, the angle is 180, so the outside face is picked.
      if (Math.Abs(insideIntersection.AsDirectionTo(outsideIntersection).Angle(cameraDirection)) > 90) {
        return new PickedWallFace(outside, outsideIntersection);
      } else {
        return new PickedWallFace(inside, insideIntersection);
      }
    }

    protected IEnumerable<IWallFace> Faces {
      get {
        yield return new StructuralWallFace(this, StructuralWallFaceSide.Inside);
        yield return new StructuralWallFace(this, StructuralWallFaceSide.Outside);
      }
    }

    public IWallFace FindNearestFace(IPosition pointOnFace) {
      return this.Faces.MinimumBy(face => face.Plane.Distance(pointOnFace));
    }

    public IWallFace FindFaceWithNormalDirection(IDirection direction) {
      // Faces come inside first, so the inside face is returned if both normals match, and null if
      // neither is within DefaultAngleTolerance.
      return this.Faces.FirstOrDefault(f => f.Plane.NormalDirection.IsAlmostSame(direction, Constants.DefaultAngleTolerance));
    }
  }

  /// <summary>
  /// One face of a structural wall, identified by its side. It keeps only the wall and the side,
  /// and recomputes its plane from the wall's p-lines on each access.
  /// </summary>
  internal class StructuralWallFace
    : BaseWallFace, IWallFace {
    private readonly IStructuralWall Wall;
    private readonly StructuralWallFaceSide Side;

    public StructuralWallFace(IStructuralWall wall, StructuralWallFaceSide side)
      : base(wall) {
      this.Wall = wall;
      this.Side = side;
    }

    public override IOrientedPlane Plane {
      get {
        if (this.Side == StructuralWallFaceSide.Inside) {
          var line = this.Wall.InsideBottomOfWall;
          // The inside plane is anchored at the start of the line, its Y along the wall and its X
          // up the face.
          return line.Orientation.AsPlaneAt(line.Start);
        }
        // The outside p-line's Z points the other way, so its axes are turned half round Z: the
        // plane, anchored at the end of the line, has Y back along the wall and X up the face.
        var outsideLine = this.Wall.OutsideBottomOfWall;
        var outsideOrientation = outsideLine.Orientation;
        return outsideOrientation.Rotate(outsideOrientation.Z, 180).AsPlaneAt(outsideLine.End);
      }
    }

    public override bool Contains(IXYPosition pointOnPlane) {
      if (pointOnPlane == null) {
        throw new ArgumentNullException("pointOnPlane");
      }
      // The face rectangle is as long as the straight distance from POSS to POSE and as high as
      // the gap between the starts of the inside bottom and top p-lines. Both faces use this
      // inside height.
      var wallLength = this.Wall.StartPosition.Distance(this.Wall.EndPosition);

      var height = this.Wall.InsideBottomOfWall.Start.Distance(this.Wall.InsideTopOfWall.Start);

      // Y runs along the wall and X up the face, as the plane's axes do.
      return 0 <= pointOnPlane.Y
             && pointOnPlane.Y <= wallLength
             && 0 <= pointOnPlane.X
             && pointOnPlane.X <= height;
    }

    public override IPosition GetNearestPointTo(IPosition position) {
      if (position == null) {
        throw new ArgumentNullException("position");
      }
      var wallLength = this.Wall.StartPosition.Distance(this.Wall.EndPosition);

      var height = this.Wall.InsideBottomOfWall.Start.Distance(this.Wall.InsideTopOfWall.Start);

      var plane = this.Plane;
      var offset = plane.NearestOffsetTo(position);
      // Clamps the projected offset into the face rectangle; for example, an offset of (-2, 5000)
      // on a 4000-long wall becomes X = 0 and Y = 4000.
      var x = Math.Max(0, Math.Min(offset.X, height));
      var y = Math.Max(0, Math.Min(offset.Y, wallLength));
      return plane.GetPosition(new XYPosition(x, y));
    }

    public override string ToString() {
      return string.Format("{0} of {1}", this.Side, this.Wall);
    }
  }
}
