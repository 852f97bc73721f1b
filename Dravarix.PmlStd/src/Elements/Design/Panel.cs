/*
 * Wraps a PANEL database element; all behaviour is inherited from PanelLike.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;
    using Elements.Helper;

    internal class Panel : PanelLike, IPanel
    {
        public Panel(DbElement element)
            : base(element, DbElementTypeInstance.PANEL)
        {
        }
    }
}
