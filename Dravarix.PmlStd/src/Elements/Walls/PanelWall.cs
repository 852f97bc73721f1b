/*
 * Treats a panel-like element as a wall with exactly two faces, front and back. Both Faces and
 * Intersection build new face objects each time. Intersection intersects the line with both face
 * planes and, if only one hit exists, returns it. If both exist, it uses the camera direction to
 * choose between them.
 */
using System.Collections.Generic;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Walls
{
    internal class PanelWall : AbstractWall
    {
        private IPanelLike PanelElement { get; set; }

        public override IElement Element { get { return PanelElement; } }

        protected override IEnumerable<IWallFace> Faces
        {
            get
            {
                yield return new PanelWallFace(PanelElement, PanelSide.Front);
                yield return new PanelWallFace(PanelElement, PanelSide.Back);
            }
        }

        internal PanelWall(IPanelLike panel)
        {
            if (panel == null) { throw new System.ArgumentNullException("panel"); }

            PanelElement = panel;
        }

        public override PickedWallFace Intersection(IUnboundedLine line, IDirection cameraDirection)
        {
            var frontFace = new PanelWallFace(PanelElement, PanelSide.Front);
            var backFace = new PanelWallFace(PanelElement, PanelSide.Back);

            IPosition frontPos = line.IntersectionOrNull(frontFace.Plane);
            IPosition backPos = line.IntersectionOrNull(backFace.Plane);

            // Returns null when the line misses both planes.
            if (frontPos == null && backPos == null) { return null; }
            if (frontPos == null) { return new PickedWallFace(backFace, backPos); }
            if (backPos == null) { return new PickedWallFace(frontFace, frontPos); }
            // Hits closer together than 0.1 are treated as one point and reported on the front
            // face.
            if (frontPos.Distance(backPos) < 0.1) { return new PickedWallFace(frontFace, frontPos); }

            var direction = frontPos.AsDirectionTo(backPos);
            // An angle over 90 degrees means the back hit lies earlier along the camera direction
            // than the front hit, so the back face is returned.
            if (System.Math.Abs(direction.Angle(cameraDirection)) > 90d)
            {
                return new PickedWallFace(backFace, backPos);
            }
            return new PickedWallFace(frontFace, frontPos);
        }

        public override string ToString()
        {
            return string.Concat(PanelElement);
        }
    }
}
