/*
 * Represents the design world root; its one command appends a new SITE as the last member and
 * returns it wrapped through the element factory.
 */
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements.Design
{
    class DesignWorld : UnknownWorld, IDesignWorld
    {
        internal DesignWorld(DbElement element)
            : base(element)
        {
        }

        #region CommandMethod

        public ISite CreateSite()
        {
            var element = DbElement.CreateLast(DbElementTypeInstance.SITE);
            return (ISite)ElementFactory.Create(element);
        }

        #endregion
    }
}
