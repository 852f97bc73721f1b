using System.Linq;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Elements.Walls;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements
{
    #region using_directives

    #endregion

    /// <summary>
    /// Orientation and connection helpers for joints attached to sections.
    /// </summary>
    public static class JointLikeExtensions
    {
        /// <summary>
        /// This version of <see cref="SetOrientation(IPrimaryJointLike, IPLine)"/> orients the joint with the surface normal
        /// of the wall face and the <see cref="StandardPLine.NA"/>, enabling it to better adhere to the section depth on an arbitrary wall.
        /// </summary>
        /// <param name="joint">The <see cref="IPrimaryJointLike"/>.</param>
        /// <param name="wallFace">The <see cref="IWallFace"/>.</param>
        public static void SetOrientation(this IPrimaryJointLike joint, IWallFace wallFace)
        {
            // The Z axis is the wall normal and the Y axis comes from the section's NA Z, so this
            // needs a section that has PLINE data.
            joint.Orientation = OrientationFactory.CreateWithZY(wallFace.Plane.NormalDirection, joint.ConnectedStructualSection.PLines.NA.Orientation.Z);
        }

        /// <summary>
        /// Orients the joint with the surface normal of the wall face as the z-axis
        /// and the y-axis of the <see cref="StandardPLine.NA"/> as the x-axis.
        /// </summary>
        /// <param name="joint">The <see cref="IPrimaryJointLike"/>.</param>
        /// <param name="wallFace">The <see cref="IWallFace"/>.</param>
        public static void SetCrossOrientation(this IPrimaryJointLike joint, IWallFace wallFace)
        {
            joint.Orientation = OrientationFactory.CreateWithZX(wallFace.Plane.NormalDirection, joint.ConnectedStructualSection.PLines.NA.Orientation.Y);
        }

        /// <summary>
        /// Orient this joint to the given <see cref="IPLine"/>,
        /// with the y-axis and the z-axis of the <see cref="IPLine"/>.
        /// </summary>
        /// <param name="joint">The <see cref="IPrimaryJointLike"/>.</param>
        /// <param name="owningPLine">The <see cref="IPLine"/>.</param>
        public static void SetOrientation(this IPrimaryJointLike joint, IPLine owningPLine)
        {
            joint.Orientation = OrientationFactory.CreateWithYZ(owningPLine.Orientation.Y, owningPLine.Orientation.Z);
        }

        /// <summary>
        /// Orient the joint to the <see cref="IJointLike.ConnectedStructualSection"/>'s NA line for the given side,
        /// with the NA>Z as the y-axis and the NA>Y as the z-axis.
        /// </summary>
        /// <remarks>
        /// For the <see cref="ConnectionSide.End"/> and <see cref="ConnectionSide.Left"/> cases the z-axis is flipped.
        /// </remarks>
        /// <param name="joint">The <see cref="IPrimaryJointLike"/>.</param>
        /// <param name="side">The <see cref="ConnectionSide"/>.</param>
        public static void SetOrientation(this IPrimaryJointLike joint, ConnectionSide side)
        {
            // With no joint, no section or no NA line, this returns silently without changing
            // anything.
            var naLine = joint?.ConnectedStructualSection?.PLines.NA;
            if (naLine == null) return;

            // Flags are tested in order, so a combined value that includes Start wins over End.
            if ((side & (ConnectionSide.Start | ConnectionSide.Right | ConnectionSide.Top)) > 0)
            {
                joint.Orientation = OrientationFactory.CreateWithYZ(naLine.Orientation.Z, naLine.Orientation.Y);
                return;
            }
            if ((side & (ConnectionSide.End | ConnectionSide.Left | ConnectionSide.Bottom)) > 0)
            {
                // This matches the first branch except that the Z axis is reversed.
                joint.Orientation = OrientationFactory.CreateWithYZ(naLine.Orientation.Z, naLine.Orientation.Y.Opposite());
                return;
            }
        }

        /// <summary>
        /// This should from now on be the only way to connect a Joint to a Section.
        /// </summary>
        /// <param name="joint">The <see cref="IJointLike"/>.</param>
        /// <param name="attachedSection">The <see cref="ISectionLike"/>.</param>
        /// <param name="side">The <see cref="ConnectionSide"/>.</param>
        public static void Connect(this IJointLike joint, ISectionLike attachedSection, ConnectionSide side)
        {
            // Any interface flag frees the joint; the two tests combine into a single OR over four
            // flags.
            if ((side & (ConnectionSide.TopInterface | ConnectionSide.BottomInterface)) > 0
                || (side & (ConnectionSide.LeftInterface | ConnectionSide.RightInterface)) > 0)
            {
                joint.JFree = true;
            }

            // The section is set before it is linked back, so both references exist afterwards.
            joint.ConnectedStructualSection = attachedSection;

            // Start, Right and Top set JOIS; End, Left and Bottom set JOIE; other flags set
            // neither.
            if ((side & (ConnectionSide.Start | ConnectionSide.Right | ConnectionSide.Top)) > 0)
            {
                attachedSection.JointStart = joint;
                return;
            }
            if ((side & (ConnectionSide.End | ConnectionSide.Left | ConnectionSide.Bottom)) > 0)
            {
                attachedSection.JointEnd = joint;
            }
        }
    }
}
