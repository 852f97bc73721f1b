/*
 * Wraps a SITE database element and creates ZONE children, each appended as the last member and
 * wrapped through ElementFactory.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;
    using Elements;

    internal class Site : Element, ISite
    {
        internal Site(DbElement element)
            : base(element, DbElementTypeInstance.SITE)
        {
        }

        public IZone CreateZone()
        {
            return ElementFactory.Create<IZone>(
                DbElement.CreateLast(DbElementTypeInstance.ZONE));
        }
    }
}
