/*
 * Wraps a SPECIFICATION element, reads its description and enumerates the SPCOMPONENT elements
 * that a type-filtered collection rooted at it yields.
 */
using System.Collections.Generic;
using Melnovo.Core.Database;
using Melnovo.Core.Database.Filters;

namespace Dravarix.PmlStd.Elements.Catalogue
{
    internal class CatalogueSpecification : Element, ICatalogueSpecification
    {
        public CatalogueSpecification(string name)
            : base(name, DbElementTypeInstance.SPECIFICATION) { }

        public CatalogueSpecification(DbElement element)
            : base(element, DbElementTypeInstance.SPECIFICATION) { }

        public string Description
        {
            get { return this.DbElement.GetString(DbAttributeInstance.DESC); }
        }

        /// <summary>
        /// This is an iterator, so nothing is queried until enumeration starts, and each
        /// enumeration builds a fresh collection. The cast throws if the factory returns something
        /// that is not a specification component.
        /// </summary>
        public IEnumerable<ISpecificationComponent> FindAllComponents()
        {
            var filter = new TypeFilter(DbElementTypeInstance.SPCOMPONENT);

            var elements = new DBElementCollection(DbElement, filter);
            foreach (DbElement dbElement in elements)
            {
                yield return (ISpecificationComponent)ElementFactory.Create(dbElement);
            }
        }
    }
}
