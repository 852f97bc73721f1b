/*
 * Wraps a GENSEC whose geometry lives in a SPINE child with two POINSP points. Start and end
 * positions read and write the spine's first and last points; without a spine they fall back to
 * the element's own Position. Direction, Length and ToBoundedLine are derived from those two
 * points. Orientation takes the spine's YDIR rotated by BANG about the section direction, and both
 * rotation methods fold any rotation into YDIR and reset BANG to 0. Joint and fitting creators
 * build ENDATUM or JLDATUM→PLDATUM children with a FIXING underneath.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using System;
    using System.Linq;
    using Melnovo.Core.Database;
    using Elements.Catalogue;
    using Elements.Helper;
    using Geometry;

    internal class StraightStructuralGenericSection
        : CatalogueDefinedElement
            , IStraightStructuralGenericSection
    {
        public StraightStructuralGenericSection(DbElement element)
            : base(element, DbElementTypeInstance.GENSEC)
        {
        }

        /// <summary>
        /// The order matters. Both POINSP must exist before the position setters run, because those
        /// setters write into Spine.Start and Spine.End. RotateTopTowards needs the new positions
        /// to compute Direction. The setters resolve Spine as the first SPINE member.
        /// </summary>
        public ISpine CreateSpine(IPosition start, IPosition end, IDirection topDirection)
        {
            var spine = ElementFactory.Create<ISpine>(DbElement.CreateLast(DbElementTypeInstance.SPINE));
            spine.CreatePointOnSpine();
            spine.CreatePointOnSpine();

            StartPosition = start;
            EndPosition = end;
            RotateTopTowards(topDirection);

            return spine;
        }

        public ISpine Spine
        {
            get
            {
                // An invalid element from FirstMember means there is no SPINE child. In that case
                // null is returned, and members that dereference Spine without ?. throw
                // NullReferenceException.
                DbElement spineElement = DbElement.FirstMember(DbElementTypeInstance.SPINE);
                if (!spineElement.IsValid)
                {
                    return null;
                }

                return ElementFactory.Create<ISpine>(spineElement);
            }
        }

        public Dravarix.PmlStd.Geometry.IPosition StartPosition
        {
            get
            {
                // Falls back to the element's Position when there is no spine or the spine's first
                // member is not a POINSP.
                return Spine?.Start?.Position ?? Position;
            }

            set
            {
                // Needs a spine whose first member is a POINSP; otherwise it throws
                // NullReferenceException.
                Spine.Start.Position = value;
            }
        }

        public Dravarix.PmlStd.Geometry.IPosition EndPosition
        {
            get
            {
                // With a one-point spine End is null, so this returns Position rather than the
                // single point.
                return Spine?.End?.Position ?? Position;
            }

            set
            {
                Spine.End.Position = value;
            }
        }

        public void SetPosition(
            IPosition start,
            IPosition end,
            IDirection topDirection = null)
        {
            StartPosition = start;
            EndPosition = end;
            if (topDirection != null)
            {
                RotateTopTowards(topDirection);
            }
        }

        public override IOrientation Orientation
        {
            get
            {
                // The Y axis is the spine's YDIR turned by BANG about the section direction, and Z
                // is the section direction, so with BANG 0 the Y axis is YDIR itself. Setting the
                // orientation throws; use RotateTopTowards or RotateBy instead.
                return OrientationFactory.CreateWithYZ(
                    Spine.YDirection.RotateAbout(Direction, BetaAngle),
                    Direction);
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        private double BetaAngle
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.BANG);
            }
            set
            {
                // A non-zero value prints a console warning but is still stored; this class itself
                // only ever writes 0.
                if (value != 0.0)
                {
                    Console.WriteLine(
                        $"Warning: Beta Angle of a GENSEC is set to `{value}` instead of 0. Rotation of GENSECs should be done through setting the Y-Direction of the Spine");
                }

                DbElement.SetAttribute(DbAttributeInstance.BANG, value);
            }
        }

        public IDirection Direction
        {
            get
            {
                return StartPosition.AsDirectionTo(EndPosition);
            }
        }

        public double Length
        {
            get
            {
                return StartPosition.Distance(EndPosition);
            }
        }

        public IBoundedLine ToBoundedLine()
        {
            return StartPosition.AsBoundedLineTo(EndPosition);
        }

        protected override void OnSpecificationComponentSet(ISpecificationComponentLike value)
        {
            // GTYP is copied from the catalogue reference of the chosen specification component; a
            // null component or catalogue reference stores "".
            GenericType = value?.CatRef?.GenericType ?? "";
        }

        public string GenericType
        {
            get
            {
                return DbElement.GetString(DbAttributeInstance.GTYP);
            }
            private set
            {
                DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
            }
        }


        public IPLine JustificationLine
        {
            get
            {
                // JUSL holds a line name that is resolved through PLines. The setter stores
                // value.Name, so passing null throws.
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
                return Spine.PlaneNormalAtStart;
            }
            set
            {
                Spine.PlaneNormalAtStart = value;
            }
        }

        /// <summary>
        ///     Plane normal of the section at the end. The default is that the section is cut orthogonal to its orientation
        /// </summary>
        public IDirection PlaneNormalAtEnd
        {
            get
            {
                return Spine.PlaneNormalAtEnd;
            }
            set
            {
                Spine.PlaneNormalAtEnd = value;
            }
        }


        public IPLines PLines
        {
            get
            {
                // A new GenSecPLines wrapper is built on every access.
                return new GenSecPLines(DbElement, this);
            }
        }


        public IJointLike JointStart
        {
            get
            {
                // The first ENDATUM member whose PKDI lies within 0.01 of 0 supplies the joint;
                // for example, 0.005 matches and 0.02 does not. The JOIS reference is used only
                // when no such datum exists.
                foreach (IEnDatum datum in this.GetDirectMembersWithType<IEnDatum>())
                {
                    if (Math.Abs(datum.ProportionalDistance) < 0.01)
                    {
                        return datum.Fixing;
                    }
                }

                return DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIS);
            }
            set
            {
                // A joint owned by an ENDATUM is made the start by moving that datum to
                // proportional distance 0, and JOIS is left untouched. Other joints are stored in
                // JOIS. A null value throws at value.Owner.
                if (value.Owner is IEnDatum datum)
                {
                    datum.ProportionalDistance = 0;
                    return;
                }

                DbElement.SetAttribute(DbAttributeInstance.JOIS, value);
            }
        }


        public IJointLike JointEnd
        {
            get
            {
                foreach (IEnDatum datum in this.GetDirectMembersWithType<IEnDatum>())
                {
                    // Same rule as JointStart at the far end: PKDI within 0.01 of 1, so 0.995
                    // matches.
                    if (Math.Abs(datum.ProportionalDistance - 1) < 0.01)
                    {
                        return datum.Fixing;
                    }
                }

                return DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIE);
            }
            set
            {
                if (value.Owner is IEnDatum datum)
                {
                    // Moving the owning datum to 1 makes the joint the end; JOIE is written only
                    // for joints with any other owner.
                    datum.ProportionalDistance = 1;
                    return;
                }

                DbElement.SetAttribute(DbAttributeInstance.JOIE, value);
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
            // Steps run in a fixed order. The ENDATUM is appended, linked back to this section and
            // given the NA positioning line. Its FIXING is then created with the NA joining line.
            // Connect runs last, once both lines are set.
            var enDatum =
                ElementFactory.Create<IEnDatum>(DbElement.CreateLast(DbElementTypeInstance.ENDATUM));
            enDatum.OwnerReference = this;
            enDatum.PositioningLine = PLines.NA;

            IPrimaryJointLike fixing = enDatum.CreatePrimaryJointLikeFixing();
            fixing.JoiningLine = PLines.NA;

            fixing.Connect(this, side);
            return fixing;
        }

        public IPrimaryJointLike CreateCrossPrimaryJointLike()
        {
            // Builds a JLDATUM→PLDATUM→FIXING chain and connects it with the Cross side, leaving
            // the line attributes as the database defaults them.
            IJustificationLineDatum jlDatum =
                ElementFactory.Create<IJustificationLineDatum>(
                    DbElement.CreateLast(DbElementTypeInstance.JLDATUM));

            IPositioningLineDatum plDatum = jlDatum.CreatePositioningLineDatum();
            IPrimaryJointLike fixing = plDatum.CreatePrimaryJointLikeFixing();

            fixing.Connect(this, ConnectionSide.Cross);
            return fixing;
        }

        /// <summary>
        /// Uses the same datum chain as the cross joint, but the fixing is connected to the
        /// attached section instead of this one.
        /// </summary>
        public ISecondaryJointLike CreateSecondaryJointLike(ISectionLike attachedSection, ConnectionSide side)
        {
            IJustificationLineDatum jlDatum =
                ElementFactory.Create<IJustificationLineDatum>(
                    DbElement.CreateLast(DbElementTypeInstance.JLDATUM));

            IPositioningLineDatum plDatum = jlDatum.CreatePositioningLineDatum();
            ISecondaryJointLike fixing = plDatum.CreateSecondaryJointLikeFixing();
            fixing.PositioningLine = PLines.NA;

            fixing.Connect(attachedSection, side);
            return fixing;
        }

        /// <summary>
        /// Uses the same datum chain; the fitting gets the NA positioning line and is not connected
        /// to anything.
        /// </summary>
        public IFittingLike CreateFittingLike()
        {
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
            // leaves the orientation unchanged.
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

            // BANG is cleared so the Y axis of Orientation equals the given direction exactly.
            BetaAngle = 0;
            Spine.YDirection = direction;
        }

        public void RotateBy(double rotation)
        {
            // The current BANG is added before normalising into 0–360 degrees. For example, 370
            // with BANG 0 becomes 10, and -90 becomes 270. A sum of exactly 360 survives the
            // loops, but 360 % 360 is 0, so it counts as no rotation.
            double beta = rotation + BetaAngle;

            while (beta > 360)
            {
                beta -= 360;
            }

            while (beta < 0)
            {
                beta += 360;
            }

            if (Math.Abs(beta % 360) < 0.1)
            {
                return;
            }

            // BANG is cleared and the full angle is moved into the spine's YDIR, turning it about
            // the section direction.
            BetaAngle = 0;
            Spine.YDirection = Spine.YDirection.RotateAbout(Direction, beta);
        }
    }
}
