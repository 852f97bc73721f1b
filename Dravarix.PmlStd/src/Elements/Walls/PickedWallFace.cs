/*
 * Immutable result of picking a wall face: the face that was hit and the position on it, both
 * required to be non-null. A miss is represented by returning no PickedWallFace at all.
 */
using System;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Walls
{
    public class PickedWallFace
    {
        public readonly IWallFace Face;

        public readonly IPosition Position;

        public PickedWallFace(IWallFace face, IPosition position)
        {
            if (face == null) { throw new ArgumentNullException("face"); }
            if (position == null) { throw new ArgumentNullException("position"); }

            Face = face;
            Position = position;
        }
    }
}
