/*
 * Wraps a PIPE database element, exposing the TEMP attribute read-only as a double and appending
 * RESTRAINT children returned through ElementFactory as IRestraint.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;

    internal class Pipe : Element, IPipe
    {
        public Pipe(DbElement element)
            : base(element, DbElementTypeInstance.PIPE)
        {
        }

        public double Temperature
        {
            get { return this.DbElement.GetDouble(DbAttributeInstance.TEMP); }
        }

        public IRestraint CreateRestraint()
        {
            return ElementFactory.Create<IRestraint>(this.DbElement.CreateLast(DbElementTypeInstance.RESTRAINT));
        }
    }
}
