/*
 * Wraps a GWALL element as a panel, with all of its behaviour inherited from PanelLike.
 */
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    class GeneralWall : PanelLike, IGeneralWall
    {
        public GeneralWall(DbElement element)
            : base(element, DbElementTypeInstance.GWALL)
        {
        }
    }
}
