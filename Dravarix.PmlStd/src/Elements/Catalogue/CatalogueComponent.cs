/*
 * Wraps a database element as a catalogue component, but only after checking that it is non-null,
 * valid and of type JOINT, SCOMPONENT, SFITTING or SPRFILE. The checked type is then handed to the
 * base constructor. The component serves as its own catalogue reference, and its other properties
 * read attributes of the wrapped element.
 */
using System;
using Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements.Catalogue
{
    internal class CatalogueComponent : SpecificationComponentLike, ICatalogueComponent
    {
        public CatalogueComponent(DbElement dbElement)
            : base(dbElement, ValidateElementType(dbElement)) { }

        /// <summary>
        /// This runs inside the base constructor call, so a bad element throws before any base
        /// state is built. The element's actual type is returned for the base to use.
        /// </summary>
        private static DbElementType ValidateElementType(DbElement element)
        {
            if (element == null || element.IsNull)
            {
                throw new ArgumentNullException("element");
            }

            if (!element.IsValid)
            {
                throw new ArgumentException("Element has been deleted or is unavailable.", "element");
            }

            DbElementType elementType = element.GetActualType();

            if (IsCatalogueComponentType(elementType))
            {
                return elementType;
            }

            throw new ArgumentException(string.Format("Invalid element type \"{0}\" for catalogue component \"{1}\".", elementType, element));
        }

        /// <summary>
        /// A null or invalid type returns false instead of throwing, so callers can test any type
        /// without checking it first.
        /// </summary>
        public static bool IsCatalogueComponentType(DbElementType type)
        {
            if (type == null || !type.IsValid)
            {
                return false;
            }

            return
                type.Equals(DbElementTypeInstance.JOINT) ||
                type.Equals(DbElementTypeInstance.SCOMPONENT) ||
                type.Equals(DbElementTypeInstance.SFITTING) ||
                type.Equals(DbElementTypeInstance.SPRFILE);
        }

        /// <summary>
        /// The catalogue reference is the object itself, not an attribute lookup.
        /// </summary>
        public override ICatalogueComponent CatRef
        {
            get { return this; }
        }

        public string GenericType
        {
            get { return this.DbElement.GetString(DbAttributeInstance.GTYP); }
        }

        public IStructuralPointset StructuralPointset
        {
            get { return this.DbElement.GetElement<IStructuralPointset>(DbAttributeInstance.PSTR); }
        }
    }
}
