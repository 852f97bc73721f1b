/*
 * Binds the end-point logic to the tail of an element. The tail is end number 2, uses the LTAI
 * flag for its positioned state, and uses the attributes TCON, TDIR, TBOR, TPOS and TREF.
 * OutsideDiameterAttribute is left abstract, so a concrete subclass still has to choose it.
 */
namespace Dravarix.PmlStd.Elements.Helper
{
    internal abstract class TailEndPointBase : EndPointBase
    {
        protected TailEndPointBase(Melnovo.Core.Database.DbElement element)
            : base(element)
        {
        }

        /// <summary>
        /// The tail is end 2; the head counterpart uses 1.
        /// </summary>
        public override int Number { get { return 2; } }

        public override bool IsPositioned
        {
            // ConnectTo sets this flag to true once it has copied a partner's data.
            get { return Element.GetBool(Melnovo.Core.Database.DbAttributeInstance.LTAI); }
            set
            {
                Element.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.LTAI, value);
            }
        }

        protected override Melnovo.Core.Database.DbAttribute ConnectionTypeAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.TCON; }
        }

        protected override Melnovo.Core.Database.DbAttribute DirectionAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.TDIR; }
        }

        protected override Melnovo.Core.Database.DbAttribute NominalDiameterAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.TBOR; }
        }

        protected override Melnovo.Core.Database.DbAttribute PositionAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.TPOS; }
        }

        protected override Melnovo.Core.Database.DbAttribute ConnectedElementAttribute
        {
            get { return Melnovo.Core.Database.DbAttributeInstance.TREF; }
        }
    }
}
