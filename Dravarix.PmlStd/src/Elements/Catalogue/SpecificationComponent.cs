/*
 * Wraps an SPCOMPONENT element. Its CATR and DETR attributes resolve to the referenced catalogue
 * component and detail text, and its COMM attribute gives the comment string.
 */
using Dravarix.PmlStd.Elements.Helper;
using Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements.Catalogue
{
    internal class SpecificationComponent : SpecificationComponentLike, ISpecificationComponent
    {
        public SpecificationComponent(string name)
            : base(name, DbElementTypeInstance.SPCOMPONENT) { }

        public SpecificationComponent(DbElement element)
            : base(element, DbElementTypeInstance.SPCOMPONENT) { }

        /// <summary>
        /// Unlike a catalogue component, this resolves its catalogue reference through the CATR
        /// attribute, so the result is whatever that attribute points to.
        /// </summary>
        public override ICatalogueComponent CatRef
        {
            get { return this.DbElement.GetElement<ICatalogueComponent>(DbAttributeInstance.CATR); }
        }

        public IDetailText DetRef
        {
            get { return this.DbElement.GetElement<IDetailText>(DbAttributeInstance.DETR); }
        }

        public string Comment
        {
            get { return this.DbElement.GetString(DbAttributeInstance.COMM); }
        }
    }
}
