/*
 * Presents a FIXING element as a fitting whose place along a section is held by its owners, not by
 * itself. The owning positioning-line datum supplies the line and the Y direction, and that
 * datum's owner stores the proportional distance. Position converts between a world point and a
 * distance along the line, scaled by the length of the section three owner levels up.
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
    class FixingFitting : CatalogueDefinedElement, IFittingLike
    {
        public FixingFitting(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.FIXING)
        {
        }

        #region Method

        private IPositioningLineDatum Owner
        {
            get
            {
                return (IPositioningLineDatum)base.Owner;
            }
        }

        /// <summary>
        /// Getting walks the positioning line by ZDistance; setting stores the line's directed
        /// distance to the given point as the new ZDistance.
        /// </summary>
        public override IPosition Position
        {
            get
            {
                return PositioningLine.ToUnboundedLine().GetPosition(ZDistance);
            }
            set
            {
                ZDistance = PositioningLine.ToUnboundedLine().DirectedDistance(value);
            }
        }

        private double ProportionalDistance
        {
            get
            {
                return Owner.Owner.ProportionalDistance;
            }
            set
            {
                Owner.Owner.ProportionalDistance = value;
            }
        }

        /// <summary>
        /// Example: a proportional distance of 0.25 on a section of Length 2000 gives a ZDistance
        /// of 500; setting 500 back stores 0.25 again.
        /// </summary>
        public double ZDistance
        {
            get
            {
                return ProportionalDistance * OwningSection.Length;
            }
            private set
            {
                ProportionalDistance = value / OwningSection.Length;
            }
        }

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
        /// Three owner steps up from this element: the datum, its owner, then the section.
        /// </summary>
        public ISectionLike OwningSection
        {
            get
            {
                return ElementFactory.Create<ISectionLike>(DbElement.Owner.Owner.Owner);
            }
        }

        public IPLine PositioningLine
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

        #endregion

        #region PositionAttribute

        public IPosition LocalPosition
        {
            get
            {
                return DbElement.GetPosition(DbAttributeInstance.POS).ToIPosition();
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.POS, value.ToPdmsPosition()); ;
            }
        }

        #endregion

        #region OrientationAttribute

        /// <summary>
        /// Both orientation commands change the owning datum's YDirection, not this element's own
        /// attributes.
        /// </summary>
        public void SetNormalOrientation()
        {
            var line = PositioningLine;
            Owner.YDirection = line.Orientation.Y;
        }

        public void SetInvertedOrientation()
        {
            var line = PositioningLine;
            Owner.YDirection = line.Orientation.Y.Opposite();
        }

        public bool IsNormalOriented()
        {
            return Owner.YDirection.IsAlmostSame(PositioningLine.Orientation.Y,Constants.DefaultAngleTolerance);
        }

        #endregion

        #region CommandMethod

        /// <summary>
        /// Ends are tested on the stored proportion within Constants.Epsilon, so 0 means the start
        /// and 1 the end whatever the section length.
        /// </summary>
        public bool IsAtStart()
        {
            return Math.Abs(ProportionalDistance) < Constants.Epsilon;
        }

        public bool IsAtEnd()
        {
            return Math.Abs(ProportionalDistance - 1) < Constants.Epsilon;
        }

        /// <summary>
        /// Deletion is routed to the owning datum rather than to this element.
        /// </summary>
        public override void Delete()
        {
            Owner.Delete();
        }
        #endregion

    }
}
