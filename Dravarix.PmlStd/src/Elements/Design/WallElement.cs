/*
 * Wraps a WALL database element; all geometry and behaviour come from CurvedStructuralElement.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;
    using Elements.Helper;

    internal class WallElement
        : CurvedStructuralElement
            , IWallElement
    {
        public WallElement(DbElement element)
            : base(element, DbElementTypeInstance.WALL)
        {
        }
    }
}
