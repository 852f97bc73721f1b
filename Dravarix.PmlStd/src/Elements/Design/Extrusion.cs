/*
 * Treats an extruded solid as a wall with two faces: the base plane at its position and the top
 * plane Height further along its Z axis. A face holds only the extrusion and a side, so each Plane
 * access recomputes from the current Position, Orientation and Height. The nearest-face and
 * normal-direction searches scan both faces. Intersection picks whichever face a view line meets
 * first as seen from the camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Elements.Walls;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    class Extrusion : OrientedElement, IExtrusion, IWall
    {
        public double Height
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.HEIG);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.HEIG, value);
            }
        }

        public Extrusion(DbElement element)
            : base(element, DbElementTypeInstance.EXTRUSION)
        {
        }

        IElement IWall.Element
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// A fresh pair of face objects is yielded on each enumeration, base face first.
        /// </summary>
        IEnumerable<IWallFace> Faces
        {
            get
            {
                yield return new ExtrusionWallFace(this, ExtrusionSide.NegativeZ);
                yield return new ExtrusionWallFace(this, ExtrusionSide.PositiveZ);

            }
        }

        public IWallFace FindNearestFace(IPosition pointOnFace)
        {
            return Faces.MinimumBy(face => face.Plane.Distance(pointOnFace));
        }


        /// <summary>
        /// Returns null when neither face normal lies within the default angle tolerance of
        /// direction, for example a direction along the extrusion's own X axis.
        /// </summary>
        public IWallFace FindFaceWithNormalDirection(IDirection direction)
        {
            return Faces.FirstOrDefault(f => f.Plane.NormalDirection.IsAlmostSame(direction, Constants.DefaultAngleTolerance));
        }

        class ExtrusionWallFace : BaseWallFace,IWallFace
        {
            private readonly IExtrusion Extrusion;

            private readonly ExtrusionSide Side;
            public override IOrientedPlane Plane
            {
                get
                {
                    var position = Extrusion.Position;
                    var orientation = Extrusion.Orientation;

                    switch (Side)
                    {
                        case ExtrusionSide.PositiveZ:
                            {
                                // Example: position (0,0,0), Z axis (0,0,1) and Height 300 give a
                                // top plane through (0,0,300) facing along Z.
                                var topPosition = position.Offset(orientation.Z, Extrusion.Height);
                                return orientation.AsPlaneAt(topPosition);
                            }

                        case ExtrusionSide.NegativeZ:
                            {
                                // Reversing X while keeping Y flips the Z axis of a right-handed
                                // frame, so the base plane faces the opposite way from the top
                                // plane.
                                var baseOrientation = OrientationFactory.CreateWithXY(orientation.X.Opposite(), orientation.Y);
                                return baseOrientation.AsPlaneAt(position);
                            }

                        default:
                            throw new InvalidOperationException("invalid side");
                    }
                }
            }

            public override IPosition GetNearestPointTo(IPosition position)
            {
                if (position == null)
                {
                    throw new ArgumentNullException("position");
                }

                var plane = Plane;
                return plane.NearestPointTo(position);
            }

            /// <summary>
            /// Both planes are unbounded here, so any non-null point counts as lying on the face.
            /// </summary>
            public override bool Contains(IXYPosition pointOnPlane)
            {
                if (pointOnPlane == null)
                {
                    throw new ArgumentNullException("pointOnPlane");
                }

                return true;
            }

            public ExtrusionWallFace(IExtrusion extrusion, ExtrusionSide side)
                : base(extrusion)
            {
                if (extrusion == null)
                {
                    throw new ArgumentNullException("extrusion");
                }

                this.Extrusion = extrusion;
                this.Side = side;
            }

            public override string ToString()
            {
                return string.Format("{0} of {1}", Side, this.Extrusion);
            }

            /// <summary>
            /// Hash and equality depend only on the extrusion and the side, so two separately
            /// created faces for the same side compare equal.
            /// </summary>
            public override int GetHashCode()
            {
                return this.Extrusion.GetHashCode() ^ Side.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                var that = obj as ExtrusionWallFace;
                if (that == null)
                {
                    return false;
                }

                return Object.Equals(this.Extrusion, that.Extrusion) && this.Side == that.Side;
            }
        }

        private enum ExtrusionSide
        {
            PositiveZ, NegativeZ
        }

        /// <summary>
        /// Intersects the line with both face planes. When only one plane is hit, that face wins.
        /// When the two hits lie less than 0.1 apart, they are treated as one point on the base
        /// face.
        /// </summary>
        public PickedWallFace Intersection(IUnboundedLine line, IDirection cameraDirection)
        {
            var negativeZFace=new ExtrusionWallFace(this, ExtrusionSide.NegativeZ);
            var positiveZFace = new ExtrusionWallFace(this, ExtrusionSide.PositiveZ);

            var negativeZHit = line.IntersectionOrNull(negativeZFace.Plane);
            var positiveZHit = line.IntersectionOrNull(positiveZFace.Plane);

            if(negativeZHit == null && positiveZHit == null)
            {
                return null;
            }
            if(negativeZHit == null)
            {
                return new PickedWallFace(positiveZFace, positiveZHit);
            }
            if(positiveZHit == null)
            {
                return new PickedWallFace(negativeZFace, negativeZHit);
            }

            if(negativeZHit.Distance(positiveZHit) < 0.1)
            {
                return new PickedWallFace(negativeZFace, negativeZHit);
            }

            // The direction from the base hit to the top hit is compared with the camera
            // direction, and an angle over 90 means the top hit lies toward the viewer. Example: a
            // camera looking along (0,0,-1), a base hit at z 0 and a top hit at z 300 give the
            // direction (0,0,1) and an angle of 180, so the top face is picked.
            var angle = negativeZHit.AsDirectionTo(positiveZHit).Angle(cameraDirection);
            if(Math.Abs(angle)>90)
            {
                // positiveZHit is nearer
                return new PickedWallFace(positiveZFace, positiveZHit);
            }
            else
            {
                return new PickedWallFace(negativeZFace, negativeZHit);
            }
        }


    }
}
