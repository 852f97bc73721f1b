/*
 * Base for catalogue-defined design elements: the specification component is read from and written
 * to the SPRE attribute, and the catalogue component is read from CATR. Both constructors let the
 * oriented-element base resolve the element, then wrap the resulting DbElement in a
 * ReferenceProperties object. The SPRE setter writes the attribute before calling an overridable
 * hook.
 */
using Dravarix.PmlStd.Elements.Catalogue;

namespace Dravarix.PmlStd.Elements.Helper
{
    internal abstract class CatalogueDefinedElement : OrientedElement, ICatalogueDefinedElement
    {
        public IReferenceProperties ReferenceProperties { get; private set; }

        protected CatalogueDefinedElement(Melnovo.Core.Database.DbElement element, Melnovo.Core.Database.DbElementType expectedType)
            : base(element, expectedType)
        {
            // Built from DbElement after the base constructor has run, so it wraps whatever
            // element the base resolved.
            this.ReferenceProperties = new ReferenceProperties(DbElement);
        }

        protected CatalogueDefinedElement(string name, Melnovo.Core.Database.DbElementType expectedType)
            : base(name, expectedType)
        {
            this.ReferenceProperties = new ReferenceProperties(DbElement);
        }

        public virtual ISpecificationComponentLike SpecificationComponent
        {
            get
            {
                return DbElement.GetElement<ISpecificationComponentLike>(Melnovo.Core.Database.DbAttributeInstance.SPRE);
            }
            set
            {
                DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.SPRE, value);
                // The hook runs only after the attribute is written, so an override that reads
                // SPRE already sees the new value.
                OnSpecificationComponentSet(value);
            }
        }

        public virtual ICatalogueComponent CatalogueComponent
        {
            get { return DbElement.GetElement<ICatalogueComponent>(Melnovo.Core.Database.DbAttributeInstance.CATR); }
        }

        /// <summary>
        /// Empty by default; overrides receive the value that was just stored.
        /// </summary>
        protected virtual void OnSpecificationComponentSet(ISpecificationComponentLike value)
        {
        }
    }
}
