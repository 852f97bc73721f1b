/*
 * Wraps a JLDATUM database element. It reads and writes the ZDIS and PKDI attributes as doubles
 * and appends PLDATUM children beneath itself. Through the interface, its parent element is
 * exposed as the section it belongs to.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;
    using Elements.Helper;

    internal class JustificationLineDatum : Element, IJustificationLineDatum
    {
        public JustificationLineDatum(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.JLDATUM)
        {
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when the parent element is not wrapped as
        /// an ISectionLike.
        /// </summary>
        ISectionLike IJustificationLineDatum.Owner
        {
            get
            {
                return (ISectionLike)Owner;
            }
        }

        public double ZDistance
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.ZDIS);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.ZDIS, value);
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

        public IPositioningLineDatum CreatePositioningLineDatum()
        {
            // CreateLast appends the PLDATUM after any existing members, and ElementFactory picks
            // the wrapper for the new element.
            return ElementFactory.Create<IPositioningLineDatum>(
                DbElement.CreateLast(DbElementTypeInstance.PLDATUM));
        }
    }
}
