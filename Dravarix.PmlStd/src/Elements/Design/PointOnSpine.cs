/*
 * Wraps a POINSP database element whose owner is typed as a spine, reading and writing its POS
 * attribute in world coordinates.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;
    using Dravarix.PmlStd.Elements.Helper;
    using Dravarix.PmlStd.Geometry;

    internal class PointOnSpine : Element, IPointOnSpine
    {
        public PointOnSpine(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.POINSP)
        {
        }

        ISpine IPointOnSpine.Owner
        {
            // A direct cast, so an owner that is non-null but not an ISpine throws
            // InvalidCastException instead of yielding null.
            get { return (ISpine)this.Owner; }
        }

        public IPosition Position
        {
            get { return this.DbElement.GetWorldPosition(DbAttributeInstance.POS); }
            set { this.DbElement.SetWorldPosition(DbAttributeInstance.POS, value); }
        }
    }
}
