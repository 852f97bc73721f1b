/*
 * Wraps a BOX database element as a box whose three edge lengths pass straight through to the
 * XLEN, YLEN and ZLEN attributes. Position and orientation come from the OrientedElement base.
 */
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    class Box : OrientedElement, IBox
    {
        /// <summary>
        /// No value is cached: every get reads the database and every set writes it, so changes
        /// made elsewhere show up at once.
        /// </summary>
        public double XLength
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.XLEN);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.XLEN, value);
            }
        }

        public double YLength
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.YLEN);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.YLEN, value);
            }
        }

        public double ZLength
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.ZLEN);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.ZLEN, value);
            }
        }

        public Box(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.BOX)
        {
        }
    }
}
