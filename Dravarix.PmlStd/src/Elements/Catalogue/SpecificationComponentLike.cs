/*
 * Shared base for element wrappers that carry a catalogue reference, a PARA parameter array and
 * reference properties. Each subclass decides how its catalogue reference is found.
 */
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements.Catalogue
{
    internal abstract class SpecificationComponentLike : Element, ISpecificationComponentLike
    {
        public abstract ICatalogueComponent CatRef { get; }

        public double[] Parameters
        {
            get { return DbElement.GetDoubleArray(DbAttributeInstance.PARA); }
        }

        public IReferenceProperties ReferenceProperties { get; private set; }

        protected SpecificationComponentLike(DbElement element, DbElementType expectedType)
            : base(element, expectedType)
        {
            // This is assigned after the base constructor has set DbElement, so the reference
            // properties wrap the same element as this object.
            this.ReferenceProperties = new ReferenceProperties(this.DbElement);
        }

        protected SpecificationComponentLike(string name, DbElementType expectedType)
            : base(name, expectedType)
        {
            // The same ordering applies when the element is looked up by name.
            this.ReferenceProperties = new ReferenceProperties(this.DbElement);
        }
    }
}
