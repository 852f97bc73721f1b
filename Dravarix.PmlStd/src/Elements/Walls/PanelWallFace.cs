/*
 * Presents one side of a panel-like element as a wall face. The plane is derived on every access
 * from the panel's position, orientation, height and surface justification. The base point is
 * first shifted along the panel's Z according to the justification. The front face then uses the
 * panel's own orientation, and the back face is placed one height further along negative Z with X
 * reversed. The face is treated as unbounded: Contains accepts any point, and nearest points are
 * plain projections onto the plane.
 */
using System;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Walls
{
    internal class PanelWallFace : BaseWallFace, IWallFace
    {
        private readonly IPanelLike Panel;
        private readonly PanelSide Side;

        public override IOrientedPlane Plane
        {
            get
            {
                var base_pos = this.Panel.Position;
                var orientation = this.Panel.Orientation;
                // Centre justifications move the base up by half the height and bottom
                // justifications by the full height; any other value leaves it unchanged. For
                // example, height 10 with UCEN moves it 5 along Z.
                switch (this.Panel.SurfaceJustification)
                {
                    case "UCEN":
                    case "DCEN":
                        base_pos = base_pos.Offset(orientation.Z, this.Panel.Height / 2d);
                        break;
                    case "UBOT":
                    case "DBOT":
                        base_pos = base_pos.Offset(orientation.Z, this.Panel.Height);
                        break;
                }
                switch (Side)
                {
                    case PanelSide.Front:
                        return orientation.AsPlaneAt(base_pos);
                    case PanelSide.Back:
                        // For example, with height 10 the back plane sits 10 along negative Z from
                        // the adjusted base.
                        return OrientationFactory.CreateWithXY(orientation.X.Opposite(), orientation.Y).AsPlaneAt(base_pos.Offset(orientation.Z.Opposite(), this.Panel.Height));
                    default:
                        throw new InvalidOperationException("invalid side");
                }
            }
        }

        public override IPosition GetNearestPointTo(IPosition position)
        {
            if (position == null) { throw new ArgumentNullException("position"); }
            // No clamping is done, since the face has no edges here.
            return Plane.NearestPointTo(position);
        }

        public override bool Contains(IXYPosition pointOnPlane)
        {
            if (pointOnPlane == null) { throw new ArgumentNullException("pointOnPlane"); }

            // The panel outline is not checked; any point on the plane is accepted.
            return true;
        }

        public PanelWallFace(IPanelLike panel, PanelSide side)
            : base(panel)
        {
            if (panel == null) { throw new ArgumentNullException("panel"); }

            Panel = panel;
            Side = side;
        }

        public override string ToString()
        {
            return string.Format("{0} of {1}", Side, this.Panel);
        }

        public override int GetHashCode()
        {
            // Uses the same panel and side that Equals compares.
            return this.Panel.GetHashCode() ^ Side.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as PanelWallFace;
            if (other == null) return false;

            return object.Equals(this.Panel, other.Panel)
                && Side == other.Side;
        }
    }
}
