/*
 * Wraps an element expected to be of type STCATEGORY, adding nothing to the base element.
 */
using Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements.Catalogue
{
    internal class StructuralCategory : Element, IStructuralCategory
    {
        public StructuralCategory(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.STCATEGORY) { }
    }
}
