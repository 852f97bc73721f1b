/*
 * Wraps an SDTEXT element and adds nothing to the base element.
 */
using Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements.Catalogue
{
    public class DetailText : Element, IDetailText
    {
        public DetailText(DbElement element)
            : base(element, DbElementTypeInstance.SDTEXT) { }
    }
}
