/*
 * Models a datum owned by a section. It names one of the section's positioning lines, stores a
 * proportional distance along it, and holds the fixing members that joints attach to. The fixing
 * joint classes read and write ProportionalDistance and PositioningLine through this element.
 */
using System.Linq;
using System.Text;
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    public class EnDatum : Element, IEnDatum
    {
        public EnDatum(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.ENDATUM)
        {
        }


        ISectionLike IEnDatum.Owner
        {
            get
            {
                return (ISectionLike) Owner;
            }
        }

        #region DesignReferences

        /// <summary>
        /// Returns the first direct member that wraps as an IPrimaryJointLike, or null when there
        /// is none.
        /// </summary>
        public IPrimaryJointLike Fixing
        {
            get
            {
                return this.GetDirectMembersWithType<IPrimaryJointLike>().FirstOrDefault();
            }
        }

        

        #endregion

        #region PositioningLine

        /// <summary>
        /// Only the line's name is stored in POSL. The getter resolves that name against the owning
        /// section's PLines, so it needs the owner to be a section that still has a line of that
        /// name.
        /// </summary>
        public IPLine PositioningLine
        {
            get
            {
                return ((IEnDatum)this).Owner.PLines[DbElement.GetString(DbAttributeInstance.POSL)];
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.POSL, value.Name);
            }
        }

        public double ProportionalDistance
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.PKDI);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.PKDI, value);
            }
        }

        #endregion

        #region DesignReferenceAttributeImplementation

        public ISectionLike OwnerReference
        {
            get
            {
                return ElementFactory.Create<ISectionLike>(DbElement.GetElement(DbAttributeInstance.OWNREF));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.OWNREF, value);
            }
        }

        #endregion


        #region CommandMethod

        /// <summary>
        /// The new FIXING is appended last, so Fixing returns it only if no earlier primary joint
        /// member exists.
        /// </summary>
        public IPrimaryJointLike CreatePrimaryJointLikeFixing()
        {
            return ElementFactory.Create<IPrimaryJointLike>(DbElement.CreateLast(DbElementTypeInstance.FIXING));
        }
        #endregion
    }
}
