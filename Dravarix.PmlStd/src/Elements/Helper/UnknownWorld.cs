/*
 * Wraps a WORLD element as IWorld, adding nothing beyond Element and expecting the WORLD type.
 */
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    internal class UnknownWorld : Element, IWorld
    {
        internal UnknownWorld(Melnovo.Core.Database.DbElement element)
            : base(element, Melnovo.Core.Database.DbElementTypeInstance.WORLD)
        {
        }
    }
}
