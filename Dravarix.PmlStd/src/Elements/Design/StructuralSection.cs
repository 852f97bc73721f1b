/*
 * Represents a straight structural section stored as a database element, and exposes its geometry,
 * joining and justification lines, profile dimensions and joints through database attributes.
 * Position is an alias for the start point. SetPosition writes the start and end, then optionally
 * rolls the section so that its top faces a given direction. The roll goes through BetaAngle,
 * which is reset to zero before the new angle is measured from Orientation.Y. The Create methods
 * add node or fitting elements to the database and return them wrapped through ElementFactory.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;
    using System;
    using System.Linq;

    using Melnovo.Core.Database;

    using Dravarix.PmlStd.Elements.Catalogue;
    using Dravarix.PmlStd.Geometry;

    internal class StructuralSection
        : CatalogueDefinedElement,
          IStructuralSection
    {
        public StructuralSection(DbElement element)
            : base(element, DbElementTypeInstance.SCTN)
        {
        }

        public IPLine JoiningLine
        {
            get
            {
                // The stored JLIN value is a p-line name looked up in a fresh SctnPLines, and the
                // setter stores only value.Name.
                return this.PLines[this.DbElement.GetString(DbAttributeInstance.JLIN)];
            }

            set
            {
                this.DbElement.SetAttribute(DbAttributeInstance.JLIN, value.Name);
            }
        }

        public override IPosition Position
        {
            get
            {
                // Position and StartPosition are the same POSS attribute, so moving the section
                // this way leaves the end point where it was.
                return this.StartPosition;
            }

            set
            {
                this.StartPosition = value;
            }
        }

        public override IOrientation Orientation
        {
            get
            {
                return base.Orientation;
            }

            set
            {
                base.Orientation = value;
            }
        }

        public IPosition StartPosition
        {
            get
            {
                return this.DbElement.GetWorldPosition(DbAttributeInstance.POSS);
            }

            private set
            {
                this.DbElement.SetWorldPosition(DbAttributeInstance.POSS, value);
            }
        }

        public IPosition EndPosition
        {
            get
            {
                return this.DbElement.GetWorldPosition(DbAttributeInstance.POSE);
            }

            private set
            {
                this.DbElement.SetWorldPosition(DbAttributeInstance.POSE, value);
            }
        }

        public void SetPosition(IPosition start, IPosition end, IDirection topDirection = null)
        {
            this.StartPosition = start;
            this.EndPosition = end;

            // Without a top direction, the section's roll is left as it was.
            if (topDirection != null)
            {
                this.RotateTopTowards(topDirection);
            }
        }

        public IDirection Direction
        {
            get
            {
                return this.Orientation.Z;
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
            var result = this.StartPosition.AsBoundedLineTo(this.EndPosition);
            // The section's Z axis is attached as the fallback direction of the returned line.
            result.FallbackDirection = this.Orientation.Z;
            return result;
        }

        protected override void OnSpecificationComponentSet(ISpecificationComponentLike value)
        {
            // If the component, its catalogue reference or its generic type is null, GTYP is
            // cleared to an empty string.
            this.GenericType = value?.CatRef?.GenericType ?? string.Empty;
        }

        public string GenericType
        {
            get
            {
                return this.DbElement.GetString(DbAttributeInstance.GTYP);
            }

            private set
            {
                this.DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
            }
        }

        public IDirection PlaneNormalAtStart
        {
            get
            {
                return this.DbElement.GetWorldDirection(DbAttributeInstance.DRNS);
            }

            set
            {
                this.DbElement.SetWorldDirection(DbAttributeInstance.DRNS, value);
            }
        }

        public IDirection PlaneNormalAtEnd
        {
            get
            {
                return this.DbElement.GetWorldDirection(DbAttributeInstance.DRNE);
            }

            set
            {
                this.DbElement.SetWorldDirection(DbAttributeInstance.DRNE, value);
            }
        }

        public IPLine JustificationLine
        {
            get
            {
                return this.PLines[this.DbElement.GetString(DbAttributeInstance.JUSL)];
            }

            set
            {
                this.DbElement.SetAttribute(DbAttributeInstance.JUSL, value.Name);
            }
        }

        public IPLines PLines
        {
            get
            {
                // A new SctnPLines view is built on each access, so lookups always read the
                // current element.
                return new SctnPLines(this.DbElement);
            }
        }

        public IJointLike JointStart
        {
            get
            {
                return this.DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIS);
            }

            set
            {
                this.DbElement.SetAttribute(DbAttributeInstance.JOIS, value);
            }
        }

        public IJointLike JointEnd
        {
            get
            {
                return this.DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIE);
            }

            set
            {
                this.DbElement.SetAttribute(DbAttributeInstance.JOIE, value);
            }
        }

        public double TrueCutLength
        {
            get
            {
                var result = this.DbElement.GetDouble(DbAttributeInstance.TCTL);
                // Values whose magnitude is 1.0e06 or more are reported as 0.0; for example,
                // 2.5e06 returns 0.0 while 1250.0 is returned unchanged.
                if (Math.Abs(result) < 1.0e06)
                {
                    return result;
                }
                else
                {
                    return 0.0;
                }
            }
        }

        public double Depth
        {
            get
            {
                return StructuralSectionHelper.GetDepthFor(this.DbElement);
            }
        }

        public double Width
        {
            get
            {
                return StructuralSectionHelper.GetWidthFor(this.DbElement);
            }
        }

        public double FlangeThickness
        {
            get
            {
                return StructuralSectionHelper.GetFlangeThicknessFor(this.DbElement);
            }
        }

        public IPrimaryJointLike CreatePrimaryJointLike(ConnectionSide side)
        {
            // The primary node is created last under the section's owner, not under the section
            // itself, and the joint inside it is connected to this section on the given side.
            var result = ((IPrimaryNode)ElementFactory.Create(this.DbElement.Owner.CreateLast(DbElementTypeInstance.PNODE))).CreatePrimaryJoint();
            result.Connect(this, side);
            return result;
        }

        public IPrimaryJointLike CreateCrossPrimaryJointLike()
        {
            return this.CreatePrimaryJointLike(ConnectionSide.Cross);
        }

        public ISecondaryJointLike CreateSecondaryJointLike(ISectionLike attachedSection, ConnectionSide side)
        {
            // Unlike the primary case, the secondary node is created under this section, and its
            // joint connects the attached section rather than this one.
            var result = ((ISecondaryNode)ElementFactory.Create(this.DbElement.CreateLast(DbElementTypeInstance.SNODE))).CreateSecondaryJoint();
            result.Connect(attachedSection, side);
            return result;
        }

        public IFittingLike CreateFittingLike()
        {
            return (IFittingLike)ElementFactory.Create(this.DbElement.CreateLast(DbElementTypeInstance.FITTING));
        }

        public System.Collections.Generic.IEnumerable<IFittingLike> Fittings
        {
            get
            {
                // Fittings are the members that implement IFittingLike; other members are skipped.
                return this.Members.OfType<IFittingLike>();
            }
        }

        private double BetaAngle
        {
            get
            {
                return this.DbElement.GetDouble(DbAttributeInstance.BANG);
            }

            set
            {
                // Values above 180 are shifted down by 360 once, so 270 is stored as -90, while
                // values at or below 180, negatives included, are stored unchanged.
                this.DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180.0 ? value - 360.0 : value);
            }
        }

        public void RotateTopTowards(IDirection direction)
        {
            if (direction == null) throw new System.ArgumentNullException(nameof(direction));
            // A direction that is not orthogonal only writes a console warning and returns,
            // leaving the roll untouched.
            if (!this.Direction.IsOrthogonalTo(direction, Constants.DefaultAngleTolerance))
            {
                System.Console.WriteLine("Warning: Direction should be orthogonal to section direction");
                return;
            }

            // Zeroing first makes the next line measure from the orientation with no beta angle
            // applied, so the result replaces the old roll instead of adding to it.
            this.BetaAngle = 0.0;

            this.BetaAngle = this.Orientation.Y.OrientedAngle(direction, this.Direction);
        }

        public void RotateBy(double rotation)
        {
            // The sum passes through the setter's wrap, so rotating 150 by 60 stores -150.
            this.BetaAngle += rotation;
        }
    }
}
