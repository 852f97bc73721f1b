/*
 * Binds the end-point logic to the head of an element. The head is end number 1, uses the LHEA
 * flag for its positioned state, and uses the attributes HCON, HDIR, HBOR, HPOS and HREF.
 * OutsideDiameterAttribute is left abstract, so a concrete subclass still has to choose it.
 */
namespace Dravarix.PmlStd.Elements.Helper
{
    internal abstract class HeadEndPointBase : EndPointBase
    {
        protected HeadEndPointBase(Melnovo.Core.Database.DbElement element)
            : base(element)
        {
        }

        /// <summary>
        /// The head is end 1; the tail counterpart uses 2.
        /// </summary>
        public override int Number { get { return 1; } }

        public override bool IsPositioned
        {
            // ConnectTo sets this flag to true once it has copied a partner's data.
            get { return Element.GetBool(Melnovo.Core.Database.DbAttributeInstance.LHEA); }
            set
            {
                Element.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.LHEA, value);
            }
        }

        protected override Melnovo.Core.Database.DbAttribute ConnectionTypeAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.HCON; }
        }

        protected override Melnovo.Core.Database.DbAttribute DirectionAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.HDIR; }
        }

        protected override Melnovo.Core.Database.DbAttribute NominalDiameterAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.HBOR; }
        }

        protected override Melnovo.Core.Database.DbAttribute PositionAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.HPOS; }
        }

        protected override Melnovo.Core.Database.DbAttribute ConnectedElementAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.HREF; }
        }
    }
}
