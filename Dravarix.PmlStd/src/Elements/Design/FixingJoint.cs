/*
 * Defines FIXING joints that link structural sections: a shared base plus variants that differ in
 * where they keep their placement. The datum variant stores only a proportion, 0 or 1, on its
 * owning datum. The positioning-line variants store a distance along the line on their datum's
 * owner, plus a world position. Each variant reads its positioning line through its owner and
 * deletes that owner, and JoiningLine is looked up by name in whatever section
 * ConnectedStructualSection resolves to.
 */
using System;
using System.Text;
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    class EnDatumFixingJoint : FixingJoint, IPrimaryJointLike
    {
        public EnDatumFixingJoint(DbElement dbElement)
            : base(dbElement)
        {
        }

        private IEnDatum Owner
        {
            get
            {
                return (IEnDatum)base.Owner;
            }
        }

        protected double ProportionalDistance
        {
            get
            {
                return Owner.ProportionalDistance;
            }
            set
            {
                Owner.ProportionalDistance = value;
            }
        }

        public override void SetPosition(ConnectionSide side, IPosition finalPosition = null)
        {
            // Start is tested first, so a side carrying both flags is placed at the start. A side
            // with neither flag throws, even when finalPosition is given.
            if ((side & ConnectionSide.Start) > 0)
            {
                ProportionalDistance = 0;
            }
            else if ((side & ConnectionSide.End) > 0)
            {
                ProportionalDistance = 1;
            }
            else
            {
                throw new ArgumentException(string.Format("Side {0} is not supported for {1}", side, "EnDatumFixingJoint"),"side");
            }

            // The proportion is always written, but the world POS is written only when a position
            // is supplied.
            if (finalPosition != null)
            {
                DbElement.SetWorldPosition(DbAttributeInstance.POS, finalPosition);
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
                // The stored frame keeps the given Z and takes the given X as its Y, so reading
                // Orientation back yields different X and Y axes than the value set.
                base.Orientation = OrientationFactory.CreateWithZY(value.Z, value.X);
            }
        }

        public override IPLine PositioningLine
        {
            get
            {
                return Owner.PositioningLine;
            }
            set
            {
                Owner.PositioningLine = value;
            }
        }

        public override void Delete()
        {
            Owner.Delete();
        }
    }

    class JlPlDatumFixingCrossJoint : JlPlDatumFixingJoint, IPrimaryJointLike
    {
        public JlPlDatumFixingCrossJoint(DbElement dbElement)
            : base(dbElement)
        {
        }

        public override IOrientation Orientation
        {
            get
            {
                return base.Orientation;
            }
            set
            {
                // Same axis mapping as the datum joint: the given X becomes the stored Y.
                base.Orientation = OrientationFactory.CreateWithZY(value.Z, value.X);
            }
        }

        public override ISectionLike ConnectedStructualSection
        {
            get
            {
                // Resolved three owner levels up instead of from CREF, and the setter discards its
                // value, so JoiningLine for this joint always uses the owning section.
                return Owner.Owner.Owner;
            }
            set
            {
                
            }
        }
    }

    class JlPlDatumFixingSecondaryJoint : JlPlDatumFixingJoint, ISecondaryJointLike
    {
        public JlPlDatumFixingSecondaryJoint(DbElement dbElement)
            : base(dbElement)
        {
        }

        public ISectionLike OwningSection
        {
            get
            {
                return Owner.Owner.Owner;
            }
        }
    }


    abstract class JlPlDatumFixingJoint : FixingJoint
    {
        protected JlPlDatumFixingJoint(DbElement dbElement)
            : base(dbElement)
        {
        }

        protected IPositioningLineDatum Owner
        {
            get
            {
                return (IPositioningLineDatum)base.Owner;
            }
        }

        protected double ZDistance
        {
            get
            {
                return Owner.Owner.ZDistance;
            }
            set
            {
                Owner.Owner.ZDistance = value;
            }
        }

        public override void SetPosition(ConnectionSide side, IPosition finalPosition = null)
        {
            var position = finalPosition;

            // An explicit finalPosition overrides side. Otherwise the line's start or end is used,
            // and a side with neither flag leaves the joint unchanged without error.
            if(position == null)
            {
                if ((side & ConnectionSide.Start) > 0)
                {
                    position = PositioningLine.Start;
                }
                else if ((side & ConnectionSide.End) > 0)
                {
                    position = PositioningLine.End;
                }
            }

            if (position != null)
            {
                // The distance along the line, stored on the datum's owner, and the world POS are
                // both taken from the same point.
                ZDistance = PositioningLine.ToUnboundedLine().DirectedDistance(position);
                DbElement.SetWorldPosition(DbAttributeInstance.POS, position);
            }
        }


        public override IPLine PositioningLine
        {
            get
            {
                return Owner.PositioningLine;
            }
            set
            {
                Owner.PositioningLine = value;
                // The datum's Y direction is reset to the new line's X axis; it is read back after
                // the assignment so it uses the line just set.
                Owner.YDirection = Owner.PositioningLine.Orientation.X;
            }
        }

        public override void Delete()
        {
            Owner.Delete();
        }
    }

    abstract class FixingJoint : CatalogueDefinedElement, IJointLike
    {
        public FixingJoint(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.FIXING)
        {
        }

        #region Method

        /// <summary>
        /// Assigning a specification component triggers no extra update for fixings.
        /// </summary>
        protected override void OnSpecificationComponentSet(ISpecificationComponentLike value)
        {
        }

        #endregion

        #region DesignReference

        public string GenericType
        {
            get
            {
                return DbElement.GetString(DbAttributeInstance.GTYP);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
            }
        }

        

        /// <summary>
        /// Virtual so variants can resolve the section another way; the base reads and writes CREF.
        /// </summary>
        public virtual ISectionLike ConnectedStructualSection
        {
            get
            {
                return DbElement.GetElement<ISectionLike>(DbAttributeInstance.CREF);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.CREF, value);
            }
        }

        public IPLine JoiningLine
        {
            get
            {
                // The JLIN name is the key into the connected section's lines, so a missing
                // connection fails here.
                return ConnectedStructualSection.PLines[DbElement.GetString(DbAttributeInstance.JLIN)];
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.JLIN, value.Name);
            }
        }

        public abstract void SetPosition(ConnectionSide side, IPosition finalPosition = null);

        public abstract IPLine PositioningLine {
            get;
            set;
        }

        #endregion

        #region DesignAttrinutes

        /// <summary>
        /// The JFRE flag is read and written as a boolean, with no further effect in this class.
        /// </summary>
        public bool JFree
        {
            get
            {
                return DbElement.GetBool(DbAttributeInstance.JFRE);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.JFRE, value);
            }
        }
        #endregion



        #region CommandMethod

        /// <summary>
        /// Deleting a joint deletes its owner; the derived classes repeat this through their own
        /// typed Owner.
        /// </summary>
        public override void Delete()
        {
            Owner.Delete();
        }
        #endregion
    }
}
