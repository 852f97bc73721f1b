/*
 * Wraps a GENSEC built on CurvedStructuralElement, whose SpinePath and start and end positions
 * supply the geometry. Direction is the straight chord from start to end, and the plane normals
 * forward to SpinePath. Rotation writes SpinePath.YDirection directly, and RotateBy accepts only
 * quarter turns. The joint and fitting creators append datum children with a FIXING under them,
 * but none of them calls Connect.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using System;
    using System.Linq;
    using Melnovo.Core.Database;
    using Elements.Helper;
    using Geometry;

    internal class StructuralGenericSection
        : CurvedStructuralElement
            , IStructuralGenericSection
            , ISectionLike
    {
        public StructuralGenericSection(DbElement element)
            : base(element, DbElementTypeInstance.GENSEC)
        {
        }

        public void SetPosition(
            IPosition start,
            IPosition end,
            IDirection topDirection = null)
        {
            // Start and end are written before rotating, so RotateTopTowards checks orthogonality
            // against the new direction; a null topDirection keeps the current rotation.
            StartPosition = start;
            EndPosition = end;
            if (topDirection != null)
            {
                RotateTopTowards(topDirection);
            }
        }

        public IDirection Direction
        {
            get
            {
                // This is the chord between the two end points, even when the spine path is
                // curved.
                return StartPosition.AsDirectionTo(EndPosition);
            }
        }

        public double Length
        {
            get
            {
                return ToBoundedLine().Length;
            }
        }

        public IPLine JustificationLine
        {
            get
            {
                // JUSL holds a line name that is resolved through PLines; the setter throws on
                // null.
                return PLines[DbElement.GetString(DbAttributeInstance.JUSL)];
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.JUSL, value.Name);
            }
        }

        /// <summary>
        ///     Plane normal of the section at the start. The default is that the section is cut orthogonal to its orientation
        /// </summary>
        public IDirection PlaneNormalAtStart
        {
            get
            {
                return SpinePath.PlaneNormalAtStart;
            }
            set
            {
                SpinePath.PlaneNormalAtStart = value;
            }
        }

        /// <summary>
        ///     Plane normal of the section at the end. The default is that the section is cut orthogonal to its orientation
        /// </summary>
        public IDirection PlaneNormalAtEnd
        {
            get
            {
                return SpinePath.PlaneNormalAtEnd;
            }
            set
            {
                SpinePath.PlaneNormalAtEnd = value;
            }
        }

        public double TrueCutLength
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.TCTL);
            }
        }

        public double Depth
        {
            get
            {
                return StructuralSectionHelper.GetDepthFor(DbElement);
            }
        }

        public double Width
        {
            get
            {
                return StructuralSectionHelper.GetWidthFor(DbElement);
            }
        }

        public double FlangeThickness
        {
            get
            {
                return StructuralSectionHelper.GetFlangeThicknessFor(DbElement);
            }
        }

        public IPrimaryJointLike CreatePrimaryJointLike(ConnectionSide side)
        {
            var enDatum =
                ElementFactory.Create<IEnDatum>(DbElement.CreateLast(DbElementTypeInstance.ENDATUM));
            // The ENDATUM points back to this section. The NA positioning line is set on the
            // fixing rather than on the datum, and the fixing is returned unconnected.
            enDatum.OwnerReference = this;

            IPrimaryJointLike fixing = enDatum.CreatePrimaryJointLikeFixing();
            fixing.PositioningLine = PLines.NA;

            return fixing;
        }

        public IPrimaryJointLike CreateCrossPrimaryJointLike()
        {
            // A cross joint is an ordinary ENDATUM-based primary joint created with the Cross
            // side.
            return CreatePrimaryJointLike(ConnectionSide.Cross);
        }

        public ISecondaryJointLike CreateSecondaryJointLike(ISectionLike attachedSection, ConnectionSide side)
        {
            // Builds a JLDATUM→PLDATUM→FIXING chain; the NA positioning line goes on the fixing.
            IJustificationLineDatum jlDatum =
                ElementFactory.Create<IJustificationLineDatum>(
                    DbElement.CreateLast(DbElementTypeInstance.JLDATUM));

            IPositioningLineDatum plDatum = jlDatum.CreatePositioningLineDatum();
            ISecondaryJointLike fixing = plDatum.CreateSecondaryJointLikeFixing();
            fixing.PositioningLine = PLines.NA;

            return fixing;
        }

        public IFittingLike CreateFittingLike()
        {
            // Uses the same datum chain as the secondary joint, with the fitting placed on the NA
            // positioning line.
            IJustificationLineDatum jlDatum =
                ElementFactory.Create<IJustificationLineDatum>(
                    DbElement.CreateLast(DbElementTypeInstance.JLDATUM));

            IPositioningLineDatum plDatum = jlDatum.CreatePositioningLineDatum();
            IFittingLike fitting = plDatum.CreateFittingLikeFixing();

            fitting.PositioningLine = PLines.NA;

            return fitting;
        }

        public System.Collections.Generic.IEnumerable<IFittingLike> Fittings
        {
            get
            {
                // Searches all FIXING descendants and keeps only those whose wrappers implement
                // IFittingLike.
                return FindDescendantsWithType("FIXING").OfType<IFittingLike>();
            }
        }

        public void RotateTopTowards(IDirection direction)
        {
            // Passing null throws. A direction that is not orthogonal only prints a warning and
            // returns. Otherwise YDIR is set directly, with no beta angle involved.
            if (direction == null)
            {
                throw new ArgumentNullException(nameof(direction));
            }

            if (!Direction.IsOrthogonalTo(direction, Constants.DefaultAngleTolerance))
            {
                Console.WriteLine(
                    "Warning: Direction should be orthogonal to section direction");
                return;
            }

            SpinePath.YDirection = direction;
        }

        public void RotateBy(double rotation)
        {
            // The rotation is normalised into 0–360 degrees. For example, 450 becomes 90 and -90
            // becomes 270.
            while (rotation > 360)
            {
                rotation -= 360;
            }

            while (rotation < 0)
            {
                rotation += 360;
            }

            double toRotate = rotation % 360;
            // Exactly 360 survives the loops and gives 0 after %, while a value such as 359.95 is
            // caught by the second test; both are treated as no rotation.
            if (Math.Abs(toRotate) < 0.1 || Math.Abs(toRotate - 360) < 0.1)
            {
                return;
            }

            // Each quarter turn is built from the current Orientation axes: 90 sets YDIR to −X,
            // 180 to −Y and 270 to +X. Any other angle, such as 45, throws ArgumentException.
            if (Math.Abs(toRotate - 90) < 0.1)
            {
                SpinePath.YDirection = Orientation.X.Opposite();
                return;
            }

            if (Math.Abs(toRotate - 180) < 0.1)
            {
                SpinePath.YDirection = Orientation.Y.Opposite();
                return;
            }

            if (Math.Abs(toRotate - 270) < 0.1)
            {
                SpinePath.YDirection = Orientation.X;
                return;
            }

            throw new ArgumentException("Only rotations to multiples of 90 degree are supported, yet");
        }
    }
}
