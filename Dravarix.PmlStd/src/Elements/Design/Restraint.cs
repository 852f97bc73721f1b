/*
 * Wraps a RESTRAINT element and appends HANGER children, the element type the Hanger wrapper
 * passes to its base, returned through ElementFactory as IHanger.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using System.Diagnostics.CodeAnalysis;
    using Melnovo.Core.Database;

    internal class Restraint : Element, IRestraint
    {
        public Restraint(DbElement element)
            : base(element, DbElementTypeInstance.RESTRAINT)
        {
        }

        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Member", Justification = "reviewed.")]
        public IHanger CreateHanger()
        {
            return ElementFactory.Create<IHanger>(this.DbElement.CreateLast(DbElementTypeInstance.HANGER));
        }
    }
}
