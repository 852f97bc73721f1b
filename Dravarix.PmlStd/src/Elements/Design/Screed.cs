/*
 * Marks a SCREED database element as an IScreed; all behaviour comes from the PanelLike base.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;
    using Dravarix.PmlStd.Elements.Helper;

    internal class Screed : PanelLike, IScreed
    {
        public Screed(DbElement element)
            : base(element, DbElementTypeInstance.SCREED)
        {
        }
    }
}
