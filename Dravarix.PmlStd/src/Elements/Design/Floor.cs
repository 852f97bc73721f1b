/*
 * Wraps a FLOOR element as a panel, taking all of its behaviour from PanelLike.
 */
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    class Floor : PanelLike, IFloor
    {
        public Floor(DbElement element)
            : base(element, DbElementTypeInstance.FLOOR)
        {
        }
    }
}
