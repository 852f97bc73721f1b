/*
 * Wraps any element by passing its own actual type as the expected type. The name constructor
 * first looks the element up, then uses the same path.
 */
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements
{
    internal class UnknownElement : Element
    {
        public UnknownElement(string name) : this(DbElement.GetElement(name)) { }
        public UnknownElement(DbElement element) : base(element, element.GetActualType()){}
    }
}
