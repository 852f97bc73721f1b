/*
 * Read-only wrapper over a PLOOP database element that exposes its SJUS attribute as a string.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;

    internal class PanelLoop : Element, IPanelLoop
    {
        internal PanelLoop(DbElement element)
            : base(element, DbElementTypeInstance.PLOOP)
        {
        }

        public string SurfaceJustification
        {
            get { return this.DbElement.GetString(DbAttributeInstance.SJUS); }
        }
    }
}
