/*
 * Wraps an element expected to be of type PTSSET, adding nothing to the base element.
 */
using Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements.Catalogue
{
    public class StructuralPointset : Element, IStructuralPointset
    {
        public StructuralPointset(DbElement dbElement) : base(dbElement, DbElementTypeInstance.PTSSET)
        {
        }
    }
}
