/*
 * Wraps a PLDATUM element that sits under a JLDATUM. Its POSL attribute names a positioning line
 * of the section two levels up, YDIR is stored as a world direction, and it creates FIXING
 * children whose GTYP marks them as joints or fittings. Deleting it removes the owning JLDATUM
 * instead.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;
    using Elements.Helper;

    internal class PositioningLineDatum : Element, IPositioningLineDatum
    {
        public PositioningLineDatum(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.PLDATUM)
        {
        }

        /// <summary>
        /// Hides the base Owner so callers get the JLDATUM wrapper; the cast throws if the parent
        /// is another type.
        /// </summary>
        public new IJustificationLineDatum Owner
        {
            get
            {
                return (IJustificationLineDatum)base.Owner;
            }
        }

        public IPLine PositioningLine
        {
            get
            {
                string lineName = DbElement.GetString(DbAttributeInstance.POSL);
                // An empty POSL means no line is set, so the section's NA line is returned rather
                // than looking up "" in PLines; the setter stores "" for null to match.
                if (lineName == "")
                {
                    // Owner.Owner climbs from this PLDATUM to the JLDATUM and then to its section.
                    return Owner.Owner.PLines.NA;
                }

                return Owner.Owner.PLines[lineName];
            }
            set
            {
                if (value == null)
                {
                    DbElement.SetAttribute(DbAttributeInstance.POSL, "");
                    return;
                }

                DbElement.SetAttribute(DbAttributeInstance.POSL, value.Name);
            }
        }

        public Dravarix.PmlStd.Geometry.IDirection YDirection
        {
            get
            {
                return DbElement.GetWorldDirection(DbAttributeInstance.YDIR);
            }
            set
            {
                DbElement.SetWorldDirection(DbAttributeInstance.YDIR, value);
            }
        }


        public IPrimaryJointLike CreatePrimaryJointLikeFixing()
        {
            DbElement dbEle = DbElement.CreateLast(DbElementTypeInstance.FIXING);
            // Primary and secondary joints both get GTYP "JOIN" and differ only in the wrapper
            // class built here; fittings use "FITT" and take their wrapper from the factory.
            dbEle.SetAttribute(DbAttributeInstance.GTYP, "JOIN");

            return new JlPlDatumFixingCrossJoint(dbEle);
        }

        public ISecondaryJointLike CreateSecondaryJointLikeFixing()
        {
            DbElement dbEle = DbElement.CreateLast(DbElementTypeInstance.FIXING);
            dbEle.SetAttribute(DbAttributeInstance.GTYP, "JOIN");

            return new JlPlDatumFixingSecondaryJoint(dbEle);
        }

        public IFittingLike CreateFittingLikeFixing()
        {
            DbElement dbEle = DbElement.CreateLast(DbElementTypeInstance.FIXING);
            dbEle.SetAttribute(DbAttributeInstance.GTYP, "FITT");

            return ElementFactory.Create<IFittingLike>(dbEle);
        }

        public override void Delete()
        {
            // Delete is forwarded to the owning JLDATUM instead of removing only this element.
            Owner.Delete();
        }
    }
}
